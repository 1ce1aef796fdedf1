/*
 * Static Debug class in the global namespace that forwards logging, line drawing and assertions to
 * UnityEngine.Debug. Because it sits in the global namespace, a plain Debug.Log in other
 * global-namespace files, such as RatingManager, binds here rather than to Unity's class. Every
 * method except isDebugBuild carries Conditional("DEBUG"), so calls to them are dropped when that
 * symbol is not defined, and so is the evaluation of their arguments.
 */
using UnityEngine;
using System;
using System.Diagnostics;

public static class Debug {
	public static bool isDebugBuild {
		get { return UnityEngine.Debug.isDebugBuild; }
	}
	[Conditional("DEBUG")]
	public static void Log( object message ) {
		UnityEngine.Debug.Log( message );
	}


	[Conditional("DEBUG")]
	public static void Log( object message, UnityEngine.Object context ) {
		UnityEngine.Debug.Log( message, context );
	}

	[Conditional("DEBUG")]
	public static void LogError( object message ) {
		UnityEngine.Debug.LogError(message);
	}

	[Conditional("DEBUG")]
	public static void LogError( object message, UnityEngine.Object context ) {
		UnityEngine.Debug.LogError( message, context );
	}
	[System.Diagnostics.Conditional( "DEBUG" )]
	public static void LogWarning( object message ) {
		UnityEngine.Debug.LogWarning( message.ToString() );
	}
	[System.Diagnostics.Conditional( "DEBUG" )]
	public static void LogWarning( object message, UnityEngine.Object context ) {
		UnityEngine.Debug.LogWarning( message.ToString(), context );
	}
		
	[Conditional("DEBUG")]
	public static void DrawLine( Vector3 start, Vector3 end, Color color = new Color(), float duration = 0.0f, bool depthTest = true ) {
		UnityEngine.Debug.DrawLine( start, end, color, duration, depthTest );
	}
	[Conditional("DEBUG")]
	public static void DrawRay( Vector3 start, Vector3 dir, Color color = new Color(), float duration = 0.0f, bool depthTest = true ) {
		UnityEngine.Debug.DrawRay( start, dir, color, duration, depthTest );
	}

	[Conditional("DEBUG")]
	public static void Assert( bool condition ) {
		if( !condition ) {
			throw new Exception();
		}
	}
}
