/*
 * Scene-assigned button data: the owning popup, an OK or Cancel action, and a shop tab.
 */
using UnityEngine;

public class PopupFsButton : MonoBehaviour 
{
	public PopupFS popupfs;
	public enum ButtonAction
	{ 
		OK, 
		Cancel
	} 
	public enum ShopTab
	{ 
		None,
		Bottles,
		Vips
	}
	public ButtonAction buttonAction;
	public ShopTab shopTab;
	
	void OnMouseDown()
	{
		

	}
}
