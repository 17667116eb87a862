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
			Assert.True(x < -5f, "dragging left moves the camera target left, was " + x);
			Do("wait 8");
			Assert.Equal(0f, Camera.main.transform.position.x, 2);
		}
	}
}
