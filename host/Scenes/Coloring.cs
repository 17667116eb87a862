/*
 * Builds scene 13, the colouring book. A Painter on the main camera does the painting, and a
 * hidden quad tagged "Img" is its drawing surface. MainColoringScript owns the canvas menus, with
 * the picture menu shown at the start. The picture and colouring menus are built from buttons that
 * call straight into Painter, and Painter receives every UI reference: the download and error
 * signs, 100 colour markers, 11 pattern buttons, tool sprites and the brush. WithText and Sprites
 * are helpers that make the signs and the blank sprite pairs.
 */
using UnityEngine;
using UnityEngine.UI;
using static Start.Build;

namespace Start
{
	/// <summary>
	/// Scene 13, the colouring book (cam_scroll2 opens it from the armchair "fotelja1"). The picture
	/// menu (Picture1..Picture9; above 3 from the downloaded pack), and the colouring menu: tools
	/// Bucket, Spray, Marker, Brush, Pattern, Eraser, Clear, Back; colours Color0..Color99 in ten grids;
	/// patterns Pattern0..Pattern10; the colour slider. Pictures and patterns are blank placeholders.
	/// </summary>
	public static class Coloring
	{
		public const int Index = 13;
		public static void Register() { Host.Register(Index, "Coloring", Scene); }

		static void Scene()
		{
			var cam = MainCamera(0, 0, 7);
			Obj("HappinesMiniGames").AddComponent<HappinesMiniGames>();
			// This assignment replaces the camera position MainCamera set, putting the camera at z
			// -20.
			cam.transform.position = new Vector3(0, 0, -20);
			var painter = cam.gameObject.AddComponent<Painter>();

			// The quad's height comes from MainColoringScript.quadYOffset. It is hidden here and
			// kept as painter.Quad.
			var quad = Box("Quad", null, 0, MainColoringScript.quadYOffset, 1, 1, -12);
			quad.tag = "Img";
			quad.AddComponent<MeshRenderer>();
			quad.SetActive(false);
			painter.Quad = quad;

			var assets = Obj("AssetScript").With<AssetScript>();
			assets.imageSet = new Texture2D[4];
			// Four blank 512×512 textures named "0" to "3" fill the image set.
			for (int i = 0; i < assets.imageSet.Length; i++) assets.imageSet[i] = new Texture2D(512, 512) { name = "" + i };

			var canvas = UI("Canvas");
			var main = Obj("MainColoringScript").With<MainColoringScript>(m =>
			{
				m.effectsAudioSource = m.gameObject.AddComponent<AudioSource>();
				m.paintAudio = Clip("paint");
				m.clickAudio = Clip("click");
				m.selectPictureMenu = UI("SelectPictureMenu", canvas);
				m.navigationMenu = UI("NavigationMenu", canvas);
				m.coloringMenu = UI("ColoringMenu", canvas);
				// Only the picture-select and navigation menus stay visible; the colouring menu,
				// the artwork view and the image window start hidden.
				m.coloringMenu.SetActive(false);
				m.artwork = UI("Artwork", canvas);
				m.artwork.SetActive(false);
				m.artworkgParent = UI("Content", m.artwork).transform;
				m.imageSelectWindow = UI("ImageSelectWindow", canvas);
				m.imageSelectWindow.SetActive(false);
			});

			// the picture menu, with the pack's download and network-error signs on pictures 4 to 9
			var select = main.selectPictureMenu;
			painter.SlikaDownload = WithText("SlikaDownload", select, "");
			painter.SlikaDownload.SetActive(false);
			var download = new GameObject[6];
			var error = new GameObject[6];
			for (int id = 1; id <= 9; id++)
			{
				// The loop variable is copied so that each button's lambda keeps its own picture
				// number instead of the single shared loop variable.
				int picture = id;
				var b = Button("Picture" + id, select, () => painter.SelectImg(picture));
				// Pictures 1 to 3 get no signs. Picture id uses slot id - 4, so picture 4 fills
				// slot 0, which becomes SlikaDownload1 and NetworkError1.
				if (id < 4) continue;
				download[id - 4] = UI("Download", b);
				error[id - 4] = WithText("NetworkError", b, "");
				error[id - 4].SetActive(false);
			}
			painter.SlikaDownload1 = download[0]; painter.SlikaDownload2 = download[1]; painter.SlikaDownload3 = download[2];
			painter.SlikaDownload4 = download[3]; painter.SlikaDownload5 = download[4]; painter.SlikaDownload6 = download[5];
			painter.NetworkError1 = error[0]; painter.NetworkError2 = error[1]; painter.NetworkError3 = error[2];
			painter.NetworkError4 = error[3]; painter.NetworkError5 = error[4]; painter.NetworkError6 = error[5];

			// the colouring menu: tools, 100 colours in ten grids, patterns and the colour slider
			var menu = main.coloringMenu;
			Button("Bucket", menu, painter.SetBucket);
			Button("Spray", menu, painter.SetSpray);
			Button("Marker", menu, painter.SetMarker);
			Button("Brush", menu, painter.SetBrush);
			Button("Pattern", menu, painter.SetTexture);
			Button("Eraser", menu, painter.SetEreaser);
			Button("Clear", menu, painter.Clear);
			Button("Back", menu, main.Back);
			painter.bottomPanel = UI("BottomPanel", menu);
			painter.markers = new Image[100];
			// Grid g holds colours g*10 to g*10+9; grid 3, for example, holds Color30 to Color39.
			// markers[i] lines up with SelectColor(i).
			for (int g = 0; g < 10; g++)
			{
				var grid = UI("Colors" + g, painter.bottomPanel);
				grid.AddComponent<GridLayoutGroup>();
				for (int i = g * 10; i < g * 10 + 10; i++)
				{
					// The index is copied for each lambda, for the same reason as the picture
					// buttons.
					int id = i;
					var swatch = Button("Color" + i, grid, () => painter.SelectColor(id));
					// The outline starts disabled on every swatch.
					swatch.AddComponent<Outline>().enabled = false;
					UI("Tip", swatch).AddComponent<Image>();
					painter.markers[i] = swatch.GetComponent<Image>();
				}
			}
			painter.texBottomPanel = UI("TexBottomPanel", menu);
			painter.texBottomPanel.SetActive(false);
			// patterns and patternButtons are parallel arrays: slot i holds the 4×4 texture
			// "pattern<i>" and the button that calls SelectTexture(i).
			painter.patterns = new Texture2D[11];
			painter.patternButtons = new Transform[11];
			for (int i = 0; i < 11; i++)
			{
				int id = i;
				painter.patterns[i] = new Texture2D(4, 4) { name = "pattern" + i };
				var button = Button("Pattern" + i, painter.texBottomPanel, () => painter.SelectTexture(id));
				button.AddComponent<Outline>().enabled = false;
				painter.patternButtons[i] = button.transform;
			}
			// Each tool gets a pair of blank sprites, for example "marker0" and "marker1".
			painter.markerSprites = Sprites("marker");
			painter.bucketSprites = Sprites("bucket");
			painter.spraySprites = Sprites("spray");
			painter.brushSprites = Sprites("brush");
			painter.brush = new BrushTool { width = 16f, hardness = 0.7f };
			painter.AntiAlias = Samples.Samples4;

			// The colour slider sits at the right edge, 60 wide and 600 high. Its colour preview
			// is 120 to the left and starts hidden.
			var slider = UI("ColorSlider", menu, 1820, 540, 60, 600).With<SliderScript>();
			slider.sliderBoundColorGameObject = UI("ColorPreview", slider.gameObject, -120, 0);
			slider.sliderBoundColorPreviewDisplay = slider.sliderBoundColorGameObject.AddComponent<Image>();
			slider.sliderBoundColorGameObject.SetActive(false);
		}

		/// <summary>A UI object with a Text as its first child, as the download and error signs have.</summary>
		static GameObject WithText(string name, GameObject parent, string text)
		{
			var go = UI(name, parent);
			Label("Text", go, text);
			return go;
		}

		static Sprite[] Sprites(string name)
		{
			// Both sprites are Engine placeholders named after the tool with suffix 0 and 1.
			return new[] { (Sprite)Engine.Blank(typeof(Sprite), name + "0"), (Sprite)Engine.Blank(typeof(Sprite), name + "1") };
		}
	}
}
