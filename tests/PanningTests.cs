/*
 * Checks camera and room panning. A custom scene gives the main camera a cam_scroll target, and a
 * drag must move the camera left and then let it drift back to zero. In the house, saved prefs
 * make a returning player with an awake pet; room views must follow a held drag, hold at the
 * dragged offset and settle. The side panels must slide once and then stay still.
 */
using Start;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class PanningTests : Play
	{
		[Fact]
		public void DragMovesCameraThroughCamScroll()
		{
			Host.Register(99, "Pan", () =>
			{
				var cam = Build.MainCamera();
				cam.gameObject.With<cam_scroll>(c => c.target = Build.Obj("Centre").transform);
			});
			Host.Load(99);
			Do("tap 960,540", "drag 1500,540 500,540 0.5", "frames 30");
			float x = Camera.main.transform.position.x;
			// A 1000 px leftward drag takes the camera below x = -5.
			Assert.True(x < -5f, "dragging left moves the camera target left, was " + x);
			Do("wait 8");
			// Left alone for 8 seconds the camera returns to x = 0 within two decimals.
			Assert.Equal(0f, Camera.main.transform.position.x, 2);
		}

		/// <summary>A returning player's house with an awake pet.</summary>
		static void House()
		{
			// Marks the launch as not the first, the pet as awake, and the save time as now.
			PlayerPrefs.SetInt("firstLaunch", 1); PlayerPrefs.SetInt("isAwake", 1); PlayerPrefs.SetInt("timeOnSave", Now());
			Host.Load(1); Do("wait 1");
		}

		[Fact]
		public void AFirstPressDragsTheRoomAndAFingerHeldStillHoldsItAtTheDraggedOffset()
		{
			House();
			foreach (var (button, view) in new[] { ("GoWC", "WCView"), ("GoBedRoom", "BedRoomView") })
			{
				// 300 px of a 1920 px screen is 0.156 of it: 4.69 of the scene's 30 units.
				Do("click " + button, "press 1500,540", "move 1200,540", "wait 3");
				Assert.InRange(Get(view).transform.position.x, -4.7f, -4.3f);
				Do("wait 1.5");
				// Held still for 1.5 seconds more, the view settles into a narrower range at the
				// full offset.
				Assert.InRange(Get(view).transform.position.x, -4.7f, -4.55f);
				Do("release", "wait 8");
			}
			// The supermarket's shelf view: twice the fraction of the screen, rightwards only.
			Do("click GoSupermarket", "press 800,540", "move 1100,540", "wait 4");
			Assert.InRange(Get("SupermarketView2").transform.position.x, 0.28f, 0.32f);
		}

		[Fact]
		public void TheSidePanelsSlideOutOnceAndStop()
		{
			House();
			Do("wait 4");
			float left = Get("MainLeft").transform.position.y, right = Get("MainRight").transform.position.y;
			Assert.InRange(left, 541.9f, 542f);
			Assert.InRange(right, 538f, 538.1f);
			Do("wait 3");
			// Three more seconds leave both panels exactly where they stopped.
			Assert.Equal(left, Get("MainLeft").transform.position.y);
			Assert.Equal(right, Get("MainRight").transform.position.y);
		}
	}
}
