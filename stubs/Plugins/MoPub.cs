// Stand-in for the MoPub ad network: no interstitial or rewarded video ever fills; each request is
// recorded and answered with the failed event.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MIVEFEN.MoPubLib {
	public static class MoPubManager {
		public static event Action<string> onInterstitialFailedEvent;
		public static event Action<string> onRewardedVideoFailedEvent;
#pragma warning disable 0067 // no video ever plays here; declared so the game can subscribe
		public static event Action<string> onRewardedVideoReceivedRewardEvent;
#pragma warning restore 0067

		internal static void InterstitialFailed( string adUnitId ) {
			if( onInterstitialFailedEvent != null ) onInterstitialFailedEvent( adUnitId );
		}

		internal static void RewardedVideoFailed( string adUnitId ) {
			if( onRewardedVideoFailedEvent != null ) onRewardedVideoFailedEvent( adUnitId );
		}
	}

	public static class MoPub {
		public static List<string> Requests = new List<string>();
		// Nothing ever fills this: no ad loads.
		static readonly HashSet<string> loaded = new HashSet<string>();

		public static void RequestInterstitialAd( string adUnitId ) {
			Requests.Add( "interstitial " + adUnitId );
			Debug.Log( "MoPub: no interstitial fill for " + adUnitId );
			// The failed event is raised synchronously inside the request call, before it returns,
			// whereas the real MoPub SDK loads ads in the background and reports the result later
			// through its events.
			MoPubManager.InterstitialFailed( adUnitId );
		}

		public static bool IsInterstitialReady( string adUnitId ) {
			return loaded.Contains( "interstitial " + adUnitId );
		}

		public static void ShowInterstitialAd( string adUnitId ) {
			Show( "interstitial " + adUnitId );
		}

		public static void RequestRewardedVideo( string adUnitId ) {
			Requests.Add( "rewarded " + adUnitId );
			Debug.Log( "MoPub: no rewarded video fill for " + adUnitId );
			MoPubManager.RewardedVideoFailed( adUnitId );
		}

		public static bool HasRewardedVideo( string adUnitId ) {
			return loaded.Contains( "rewarded " + adUnitId );
		}

		public static void ShowRewardedVideo( string adUnitId ) {
			Show( "rewarded " + adUnitId );
		}

		static void Show( string ad ) {
			if( !loaded.Contains( ad ) ) {
				Debug.Log( "MoPub: nothing loaded for " + ad );
				return;
			}
			loaded.Remove( ad );
			Debug.Log( "MoPub: showing " + ad );
		}
	}
}
