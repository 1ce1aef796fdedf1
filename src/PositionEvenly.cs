/*
 * Once MainMenuController exists, spreads the buttons across the UI camera's visible width between
 * the two margins with equal gaps, treating each button's world x scale as its width.
 */
using UnityEngine;
using System.Collections;

public class PositionEvenly : MonoBehaviour {

	public Transform[] buttons;
	public int marginLeft;
	public int marginRight;

	IEnumerator Start () {

		while (!MainMenuController.instance) {
			yield return null;
		}
		
		// World-space width of the screen as seen by the UI camera.
		float screenWidth = MainMenuController.instance.UICamera.ScreenToWorldPoint(
			new Vector3(Screen.width,0,0)).x - 
			MainMenuController.instance.UICamera.ScreenToWorldPoint(Vector3.zero).x;
		float totalWidth = 0f;

		for (int i = 0; i < buttons.Length; i++) {
			totalWidth += buttons[i].lossyScale.x;
		}

		// Example: width 10, two buttons of width 2, margins 1 and 1 give a gap of (10-4-2)/1 = 4;
		// starting at -4 puts the centers at -3 and 3.
		float interMargin = (screenWidth - totalWidth - marginLeft - marginRight) / (buttons.Length - 1);

		float currentx = -screenWidth / 2 + marginLeft;

		for (int i = 0; i < buttons.Length; i++) {

			Vector3 tmpPos = buttons[i].position;
			currentx += buttons[i].lossyScale.x / 2;
			tmpPos.x = currentx;
			currentx += interMargin + buttons[i].lossyScale.x / 2;

			buttons[i].position = tmpPos;
		}

	}
}
