/*
 * Full-screen popup with scene-assigned window, text, buttons, reward materials and a shop button.
 * Init sets the static popupOpened flag to true, and nothing in this class sets it back.
 */
using UnityEngine;

public class PopupFS : MonoBehaviour
{
	public static bool popupOpened = false;
	
	public enum PopupFsType 
	{
		Popup_01,
		Popup_02,
		Popup_03,
		Popup_04
	}
	
	public Transform window;
	public TextMesh message;
	public GameObject button_x1;
	public GameObject button_x2;
	public MeshRenderer reward;
	public Material reward_01;
	public Material reward_02;
	public Material reward_03;
	public PopupFsButton shopButton;
	
	public void Init( PopupFsType popupFsType)
	{
		popupOpened = true;
		
			
		if(popupFsType == PopupFsType.Popup_01 )
		{
		}
			
		if(popupFsType == PopupFsType.Popup_02)
		{
		}
			
		if(popupFsType == PopupFsType.Popup_03)
		{
		}
		
		if(popupFsType == PopupFsType.Popup_04)
		{
		}
	}
}
