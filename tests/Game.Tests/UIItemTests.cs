/*
 * Builds UI items straight on the items controller after a host reset. It checks how percent or
 * pixel sizes, snap anchors and parent or sibling references turn into screen rects, with y up on
 * a 1920-high screen. It also checks the transform, layer, texture and collider each item gets,
 * and how an upward vertical container stacks and resizes its children.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
	public class UIItemTests
	{
		[Fact]
		public void AnItemIsSizedByPercentOfItsContainerAndSnappedByItsAnchors () {
			Host.Reset ();
			UIItemsController ui = UIItemsController.Instance;
			ui.CreateUIItem (new UIItem (1, "box", _position: new Vector3 (100, -50, 0), _size: new Vector2 (400, 200)));
			// Lower right of the item on the lower right of the box, 10 px in from the right.
			ui.CreateUIItem (new UIItem (2, "button", _parrentID: 1, _enebledBack: true, _transformType: EsnapType.lowerRight,
				_posType: EsnapType.lowerRight, _position: new Vector3 (-10, 0, 1), _persent: "50%,25%", _backTexture: "UISystem/buttons/button_green"));
			// Upper left of the label on the upper right of the button: it sits beside it.
			ui.CreateUIItem (new UIItem (3, "label", _parrentID: 1, _transformType: EsnapType.upperRight, _posType: EsnapType.upperLeft,
				_pareID: 2, _persent: "20,30", _text: new UITextItem ("Go")));

			// Position y counts down from the top, so the box's bottom is 1920 - 50 - 200 = 1670.
			Assert.Equal (new Rect (100, 1920 - 50 - 200, 400, 200), ui.GetUIItem (1).rect);
			// 50%,25% of 400×200 is 200×50. The right edge 500 less 10 px less 200 gives x 290,
			// and the bottom is the box's, at 1670.
			Assert.Equal (new Rect (290, 1670, 200, 50), ui.GetUIItem (2).rect);
			// Without % the values are pixels. x 490 is the button's right edge and y 1690 is its
			// top 1720 minus the label height 30.
			Assert.Equal (new Rect (490, 1690, 20, 30), ui.GetUIItem ("label").rect);
			Transform button = ui.GetUIItem (2).GetTransform ();
			// The transform sits at the rect centre relative to the screen centre 540,960:
			// 290+100=390 and 1670+25=1695, with z taken from the position.
			Assert.Equal (new Vector3 (390 - 540, 1695 - 960, 1), button.position);
			// The world scale equals the pixel size, with z left at 1.
			Assert.Equal (new Vector3 (200, 50, 1), button.lossyScale);
			Assert.Equal (14, button.gameObject.layer);
			Assert.Equal ("button_green", button.renderer.material.mainTexture.name);
			// The label gets no collider, so only the button can catch a UI ray.
			Assert.Null (ui.GetUIItem (3).GetTransform ().collider);
			Assert.Equal ("Go", ui.GetUIItem (3).GetText ().GetTextMesh ().text);

			RaycastHit hit;
			// Screen point 300,1680 falls inside the button's rect 290–490 × 1670–1720, and the
			// mask selects layer 14 as set above.
			Assert.True (Physics.Raycast (ui.uiCamera.ScreenPointToRay (new Vector3 (300, 1680, 0)), out hit, 1000, 1 << 14));
			Assert.Same (button, hit.transform);
		}

		[Fact]
		public void AnUpVerticalContainerStacksItsItemsAndGrowsToHoldThem () {
			Host.Reset ();
			UIItemsController ui = UIItemsController.Instance;
			ui.CreateUIItem (new UIItem (1, _size: new Vector2 (300, 100), _elementAligmnet: ELayuotChildren.upVertical, _haveAutoResize: true));
			ui.CreateUIItem (new UIItem (2, _parrentID: 1, _size: new Vector2 (300, 80)));
			ui.CreateUIItem (new UIItem (3, _parrentID: 1, _size: new Vector2 (300, 80)));

			// Children stack down from the top: the first at 1920 - 80, the second below it at
			// 1920 - 160.
			Assert.Equal (1920 - 80, ui.GetUIItem (2).rect.y);
			Assert.Equal (1920 - 160, ui.GetUIItem (3).rect.y);
			// Auto-resize grows the container from 100 to 160 (2 × 80) and moves its bottom to the
			// lowest child's.
			Assert.Equal (new Rect (0, 1920 - 160, 300, 160), ui.GetUIItem (1).rect);
		}
	}
}
