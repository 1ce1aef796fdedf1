/*
 * Shows a popup with up to three buttons and calls the action for the button released on. Setup
 * fills the text, image and button labels, stores the actions, activates the popup and finds the
 * popup camera. Update then raycasts from that camera on each mouse release and dispatches by
 * collider tag.
 */
using UnityEngine;

public class PopupController :MonoBehaviour {
	
	public Renderer image;
	public TextMesh popupText;
	public TextMesh button1text;
	public TextMesh button2text;
	public TextMesh button3text;
	public Shader replacementShader;

	public delegate void ButtonAction (Transform tr);
	private ButtonAction button1action;
	private ButtonAction button2action;
	private ButtonAction button3action;

	private Camera popupCam;
	private Camera mainCam;

	/// <summary>
	/// The shorter overloads pass null for the labels and actions of the unused buttons.
	/// </summary>
	public void Setup(string text, string btn1text, ButtonAction button1action, Texture imageTex = null)
	{
		Setup (text, btn1text, null, null, button1action, null, null, imageTex);
	}

	public void Setup(string text, string btn1text , string btn2text, ButtonAction button1action, ButtonAction button2action, Texture imageTex = null)
	{
		Setup (text, btn1text, btn2text, null, button1action, button2action, null, imageTex);
	}

	public void Setup(string text, string btn1text, string btn2text, string btn3text, ButtonAction button1action, ButtonAction button2action, ButtonAction button3action, Texture imageTex = null)
	{
		if (image != null) {
			image.material.mainTexture = imageTex;
		}
		popupText.text = text;
		if (button1text)
			button1text.text = btn1text;
		if (button2text)
			button2text.text = btn2text;
		if (button3text)
			button3text.text = btn3text;
	
		this.button1action = button1action;
		this.button2action = button2action;
		this.button3action = button3action; 
		gameObject.SetActive(true);
		// popupCam is found here, so Update depends on Setup having run first.
		popupCam = GameObject.FindWithTag ("PopupCamera").GetComponent<Camera> ();
	}

	void Update()
	{
		if (Input.GetMouseButtonUp (0)) 
		{
			RaycastHit hit;
			// Each action receives the popup's own transform.
			if(Physics.Raycast(popupCam.ScreenPointToRay(Input.mousePosition), out hit, 64*1024))
			{
				if (hit.collider.CompareTag("popupBtn1")) {
					button1action (transform);
				}else if (hit.collider.CompareTag("popupBtn2")) {
					button2action (transform);
				}else if (hit.collider.CompareTag("popupBtn3")) {
					button3action (transform);
				}
			}
		}
	
	}
}
