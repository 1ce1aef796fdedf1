/*
 * Fades a renderer's _Color through static calls. Start stores the renderer and instance and sets
 * transparent black, Fade lerps toward a target each frame on that instance, and Finish clears the
 * color and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class FadeControl : MonoBehaviour {

	private static Renderer thisRenderer;

	private static Color currentColor;

	private static FadeControl _instance;

	void Start () {


		thisRenderer = renderer;

		currentColor = new Color(0f,0f,0f,0f);
		thisRenderer.material.SetColor("_Color", currentColor);

		_instance = this;

	}

	public static void Fade (Color toColor, float fadeSpeed = 1) {

		if (!_instance) return;

		_instance.StartCoroutine(FadeC(toColor,fadeSpeed));


	}

	static IEnumerator FadeC (Color toColor, float fadeSpeed) {

		while (currentColor != toColor) {
			// A larger fadeSpeed fades slower: with fadeSpeed 2 and 0.02s frames, each step closes
			// 1% of the remaining gap.
			currentColor = Color.Lerp(currentColor, toColor, 1f/fadeSpeed * Time.deltaTime);

			thisRenderer.material.SetColor("_Color", currentColor);
			yield return null;
		}
	}

	public static void Finish () {

		if (!_instance) return;

		thisRenderer.material.SetColor("_Color", new Color(0f,0f,0f,0f));
		Destroy(_instance.gameObject);

	}

}
