/*
 * Turns a swipe that starts near the bottom centre of the screen into a curved shot for the
 * LevelController. Update maps mouse down, up and held to the Touchable handlers. Touch-down
 * starts a strength decay and a one-second timer. The first drag starts the finger trail, and
 * release ends the swipe. When the timer loop ends and a drag was registered, StartShootTime
 * projects the start and current pointer into the world and bends a midpoint sideways by the
 * trail's curvature. It then sends the resulting CurveParams to control.Shoot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SwipeCatcher : Touchable {
		public static SwipeCatcher instance;
		private float strength;
		private Vector3 startMousePos;
		private Vector3 endMousePos;
		private float shotLength;
		private Vector3 shotDirection;
		private bool correctShoot;
		private bool shotRelease;
		private float shootTime = 1.0f;
		private float maxX;
		private float minX;
		public static bool inputEnabled;
		public LevelController control;
		public bool dragRegistered;
		private FingerTrail fingerTr;
		private bool swipeStarted;

		void Start() {
			// Each started instance overwrites this, so the last one to start is the one
			// referenced.
			instance = this;
		}

		public void Init ( LevelController l) {
			control = l;
			// Init must run before swiping, since drags draw a trail only when fingerTr has been
			// set.
			GameObject fingerTrailGO = Instantiate(Resources.Load("prefabs/Other/FingerTrail", typeof(GameObject))) as GameObject;
			fingerTrailGO.transform.parent = this.transform;
			fingerTr =  fingerTrailGO.GetComponent<FingerTrail>();
			fingerTr.Init();
		}

		public override void OnTouchDown() {
			if (!GamePlayController.inputEnabled) return;
			if(!inputEnabled) return;
			swipeStarted = true;
			ResetValues();

			float mouseScreenPosX = Input.mousePosition.x/ Screen.width;
			float mouseScreenPosY = Input.mousePosition.y/ Screen.height;
			// Only presses with x between 40% and 60% of the width, and y in the bottom 20% of the
			// height, start a swipe. On a 1080x1920 screen that means x from 432 to 648 px and y
			// up to 384 px.
			if (mouseScreenPosX > 0.60 || mouseScreenPosX < 0.40|| mouseScreenPosY > 0.2)
			{
				swipeStarted = false;
				return;
			}

			startMousePos = Input.mousePosition;
			// Strength starts at 10, and DecreaseStrength removes 10 per second, so it reaches 0
			// after about a second.
			strength =10;
			StartCoroutine(DecreaseStrength());
			//catching time of swipe
			StartCoroutine(StartShootTime());
		}

		public override void OnTouchDrag(){
			if (!GamePlayController.inputEnabled) return;
			if(!inputEnabled) return;
			if (!swipeStarted) return;
			// Only the first drag frame of a swipe starts the trail. ResetValues clears
			// dragRegistered on the next touch-down.
			if (!dragRegistered && !shotRelease)
			{
				if(fingerTr)
				{
					StartCoroutine( fingerTr.DrawFingerTrail());
					dragRegistered = true;
				}
			}
		}

		public override void OnTouchUp() {
			if (!GamePlayController.inputEnabled) return;
			if(!inputEnabled) return;
			if (!swipeStarted) return;
			swipeStarted = false;
			// Setting shotRelease makes StartShootTime's loop exit on its next frame.
			shotRelease = true;
			StopCoroutine("DecreaseStrength");
		}

		void ResetValues() {
			strength = 0;
			shootTime = 1.0f;
			shotRelease = false;
			dragRegistered = false;
			maxX = 0f;
		}

		IEnumerator DecreaseStrength() {
			while (true) {
				strength -= Time.deltaTime*10;
				if (strength <= 0) {
					strength = 0;
					break;
				}
				yield return null;
			}
		}

		IEnumerator StartShootTime() {
			int side = 0;
			// The loop runs until one second has elapsed or the finger is released. If time runs
			// out while the finger is still down, the shot still fires below.
			while (shootTime > 0) {
				shootTime -= Time.deltaTime;
				
				side = GetDirection();
				GetMaxX(side);
				if (shotRelease) break;
				yield return null;
			}
			// dragRegistered is set only when fingerTr existed, so the trail calls below have a
			// trail to read. A press with no drag fires nothing.
			if (dragRegistered)
			{
				if (!shotRelease) {
					shotRelease = true;
					StopCoroutine("DecreaseStrength");
				}
				if (maxX > endMousePos.x) {
				}
				Vector3 middleCurvePoint = fingerTr.GetMiddlePoint();
				// The result is +1 or -1 for the side of the first-to-last chord that the trail's
				// middle point lies on, and 0 for a straight trail.
				int fingerCurveSide = GetDirectionToLine(fingerTr.GetFirstPoint(), middleCurvePoint, fingerTr.GetLastPoint());
				Vector3 curveDirection = Vector3.Cross(fingerTr.GetFirstPoint()-fingerTr.GetLastPoint(), Vector3.forward);
				curveDirection.Normalize();
				Vector3 chordMiddlePoint = GlobalHelper.GetMiddleVector(fingerTr.GetFirstPoint(), fingerTr.GetLastPoint(), false, 0.1f);
				// dist measures how far the trail bulges: the gap between its middle point and the
				// point GetMiddleVector gives for the chord.
				float dist = Vector3.Distance(middleCurvePoint, chordMiddlePoint);

				Vector3 camPos = Camera.main.transform.localPosition;
				float range = Mathf.Abs(camPos.z);
			
				Vector3 first = Camera.main.ScreenToWorldPoint(new Vector3(startMousePos.x,startMousePos.y, range));
				// The start is projected at the camera's z distance, and the current pointer is
				// projected 11.5 units deeper.
				Vector3 endPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, range+11.5f));

				Vector3 third = GlobalHelper.GetMiddleVector(first, endPos, false, 0.1f);
				Vector3 curveWorldDirection = Vector3.Cross(endPos - first, Vector3.up);
				curveWorldDirection.Normalize();
				// The bend is set sideways, horizontally across the shot line, at twice the screen
				// bulge, and its sign is flipped from fingerCurveSide. For example, dist 0.5 gives
				// an offset of 1.0 unit.
				Vector3 curveMiddlePoint = third + curveWorldDirection*(-fingerCurveSide)*(dist*2f);
				Plane plane = new Plane(-Vector3.forward, new Vector3(0f, 0f, 11.5f));
				Vector3 origin = new Vector3(0f, 0f, 0f);
				Vector3 direction = curveMiddlePoint - first;
				Ray myRay = new Ray(origin, direction.normalized);
				Vector3 curveGatePoint = new Vector3();
				float newDist;
				// The ray from the world origin toward the bend meets the plane z = 11.5. If it
				// runs parallel to the plane or points away from it, curveGatePoint stays at the
				// zero vector.
				if (plane.Raycast(myRay, out newDist))
				{
					curveGatePoint = myRay.GetPoint(newDist);
				}
				// With these points, AngleDir reduces to 100 * endPos.x. An end x of 2 therefore
				// gives 200 and a result of +1, and a negative x gives -1.
				int gateEndSide = GetDirectionToLine(new Vector3(0,0,0), endPos, new Vector3(0,100,0));
				
				float distance = Vector3.Distance(third, curveMiddlePoint);

				CurveParams c = new CurveParams(endPos, 
				                                                curveMiddlePoint, 
				                                                curveGatePoint,
				                                                gateEndSide,
				                                                0,
				                                                distance,
				                                                first);

				control.Shoot(c);
				// The trail is reset only after control.Shoot has received points read from it.
				StartCoroutine(fingerTr.Reset());
				
			}
		}

		int GetMaxX(int marker) {
			Vector3 mousePosition = Input.mousePosition;
			Vector3 vectorOnBallZ = Camera.main.ScreenToWorldPoint(new Vector3(mousePosition.x, mousePosition.y, 10));
			
			// Tracks the pointer's x extremes, projected at depth 10. maxX restarts at 0 for each
			// swipe, and the marker argument is returned unchanged.
			if (vectorOnBallZ.x > maxX) maxX = vectorOnBallZ.x;
			if (vectorOnBallZ.x < minX) minX = vectorOnBallZ.x;
			return marker;
		}
		int GetDirection() {
			int res = 0;
			Vector2 A = new Vector2(startMousePos.x, startMousePos.y);
			Vector2 B = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			Vector3 C =  new Vector2(startMousePos.x, startMousePos.y + 100);
			// C lies 100 px straight above the start, so the result reduces to the sign of
			// horizontal movement. Moving right gives +1, moving left gives -1, and moving
			// straight up or down gives 0.
			float angle = AngleDir(A, B, C);
			if (angle > 0) res = 1;
			else if (angle < 0) res = -1;
			return res;
		}

		int GetDirectionToLine(Vector3 lineStart, Vector3 point, Vector3 lineEnd) {
			int res = 0;
			Vector2 A = new Vector2(lineStart.x, lineStart.y);
			Vector2 B = new Vector2(point.x, point.y);
			Vector3 C =  new Vector2(lineEnd.x, lineEnd.y);
			float angle = AngleDir(A, B, C);
			if (angle > 0) res = 1;
			else if (angle < 0) res = -1;
			return res;
		}

		private void Update()
		{
			if (!GamePlayController.inputEnabled) return;
			// Down, up and held are checked in that order, so a frame triggers at most one
			// handler.
			if(Input.GetMouseButtonDown(0)) OnTouchDown();
			else if(Input.GetMouseButtonUp(0)) OnTouchUp();
			else if(Input.GetMouseButton(0)) OnTouchDrag();
		}


		public float AngleDir(Vector2 A, Vector2 B, Vector2 C) {
			// This is the z of the 2D cross product (B-A)x(C-A). It is positive when B lies to the
			// right of the line from A toward C. For example, A=(0,0), C=(0,100) and B=(1,0) give
			// 100.
			return (B.x-A.x)*(C.y-A.y) - (B.y-A.y)*(C.x-A.x);
		}

	}
