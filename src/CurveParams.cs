using UnityEngine;

/// <summary>
/// A swipe turned into the ball's path: where it starts, bends and ends, in world space.
/// </summary>
public class CurveParams {
	public Vector3 endPosition;
	public Vector3 middlePoint;
	public Vector3 gatePoint;
	public int gateEndSide;
	public int curveSide;
	public float curveDistance;
	public Vector3 startPosition;

	public CurveParams (Vector3 endPosition, Vector3 middlePoint, Vector3 gatePoint, int gateEndSide, int curveSide, float curveDistance, Vector3 startPosition) {
		this.endPosition = endPosition;
		this.middlePoint = middlePoint;
		this.gatePoint = gatePoint;
		this.gateEndSide = gateEndSide;
		this.curveSide = curveSide;
		this.curveDistance = curveDistance;
		this.startPosition = startPosition;
	}
}
