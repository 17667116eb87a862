/*
 * Drives the colouring book scene through typed input commands and checks the painted texture, the
 * undo list, zoom, saved edits and the downloaded picture pack. Each test loads the scene with
 * Host.Load and may swap a built picture into the AssetScript image set. It then clicks, taps and
 * drags at screen points that At works out from texel coordinates on the open quad. Picture,
 * Noise, Png and Pack build the line art, the saved files and the zipped pack in memory. Server
 * answers HTTP requests on loopback and points the game at itself through an environment variable
 * for as long as it lives.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using Start;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class ColoringTests : Play
	{
		/// <summary>
		/// The two paths the game requests: the version text, and the pack, which is fetched again
		/// when the served version is above the one kept in PlayerPrefs.
		/// </summary>
		const string VersionPath = "/14/items/version_20170816/version.txt", PackPath = "/download/talkingassetbundle/talkingassetbundle";

		public ColoringTests()
		{
			// the loaded pack is static, as it is in the game between scenes; each test starts a new run
			typeof(Painter).GetField("bundle", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}

		[Fact]
		public void PickFillPaintEraseZoomAndClear()
		{
			Host.Load(Coloring.Index);
			// Slot 1 is replaced before Picture1 is clicked, so the opened picture is the 80 by
			// 120 line art and all texel coordinates below refer to it.
			Get<AssetScript>("AssetScript").imageSet[1] = Picture();
			Do("wait 0.1", "click Picture1", "wait 0.3");
			Assert.True(Get("ColoringMenu").activeSelf && Get("Quad").activeSelf && !Get("SelectPictureMenu").activeSelf);
			var tex = Painter.baseTex;
			Same(new Color(0.7f, 0.7f, 0.7f), tex.GetPixel(39, 60)); // line art quantised: 0.85 becomes 0.7

			// The bucket fill from the left half also reaches (30, 110) but stops at the line: x =
			// 40 stays black and x = 60 on the right half stays white.
			Do("click Color5", "tap " + At(10, 60));
			Color c = MainColoringScript.colorToUse;
			Same(c, tex.GetPixel(10, 60)); Same(c, tex.GetPixel(30, 110));
			Same(Color.black, tex.GetPixel(40, 60)); Same(Color.white, tex.GetPixel(60, 60));
			Do("click Eraser", "tap " + At(10, 60));
			Same(Color.white, tex.GetPixel(10, 60));

			// The brush stroke runs from x = 10 to 70, yet x = 40 stays black and x = 60 stays
			// white, so painting does not carry over to the other side of the line.
			Do("click Brush", "click Color7", "drag " + At(10, 20) + " " + At(70, 20));
			Same(MainColoringScript.colorToUse, tex.GetPixel(20, 20));
			Same(Color.white, tex.GetPixel(60, 20)); Same(Color.black, tex.GetPixel(40, 20));
			Do("click Marker", "drag " + At(10, 100) + " " + At(30, 100));
			Same(MainColoringScript.colorToUse, tex.GetPixel(20, 100));
			// Spray paint is scattered, so the check is only that some texel changed compared with
			// a copy taken before the stroke.
			var before = tex.GetPixels();
			Do("click Spray", "drag " + At(10, 80) + " " + At(30, 80));
			Assert.NotEqual(before, tex.GetPixels());

			// SetPixels fills rows from the bottom, so the checker is red at (0,0) and (1,1) and
			// blue at (1,0) and (0,1); the asserts show it tiling by texel, with (60,60) as (0,0)
			// red, (61,60) as (1,0) blue and (61,61) as (1,1) red.
			var checker = new Texture2D(2, 2);
			checker.SetPixels(new[] { Color.red, Color.blue, Color.blue, Color.red });
			Get<Painter>("Main Camera").patterns[3] = checker;
			Do("click Pattern", "click Pattern3", "tap " + At(60, 60));
			Same(Color.red, tex.GetPixel(60, 60)); Same(Color.blue, tex.GetPixel(61, 60)); Same(Color.red, tex.GetPixel(61, 61));
			Assert.Equal(7, UndoRedoControl.actions.Count); // the picture, then bucket, eraser, brush, marker, spray, pattern

			// The fingers start 400 px apart and end 200 px apart; the size reads 9 just after the
			// pinch and is back at 7 once 0.3 s have passed.
			Do("pinch 760,540 1160,540 860,540 1060,540");
			Assert.Equal(9f, Camera.main.orthographicSize);
			Do("wait 0.3");
			Assert.Equal(7f, Camera.main.orthographicSize);
			// Clear leaves transparent black even where the eraser had left white.
			Do("click Clear");
			Same(new Color(0, 0, 0, 0), tex.GetPixel(10, 60));
		}

		[Fact]
		public void OnlyChangesArePushedAndReopeningStartsClean()
		{
			Host.Load(Coloring.Index);
			// The asset is kept so that, after reopening, the test can check that painting never
			// wrote into it.
			var asset = Picture();
			Get<AssetScript>("AssetScript").imageSet[1] = asset;
			Do("wait 0.1", "click Picture1", "wait 0.3", "click Brush");
			Do("tap " + At(10, 60));
			Assert.Single(UndoRedoControl.actions);
			Do("drag " + At(10, 20) + " " + At(30, 20));
			Assert.Equal(2, UndoRedoControl.actions.Count);
			// a press off the picture starts no stroke, so dragging on does not go on from the last one
			Do("press 100,540", "move " + At(30, 100), "release " + At(30, 100));
			// (30, 60) lies on the straight path from the last stroke's end at (30, 20) to the
			// release at (30, 100), so white there shows that no segment joined them.
			Same(Color.white, Painter.baseTex.GetPixel(30, 60));
			Assert.Equal(2, UndoRedoControl.actions.Count);
			// nor does a press on the menu band below it, after a stroke that ended on the picture
			Do("drag " + At(10, 40) + " " + At(30, 40), "press 960,100", "move " + At(30, 100), "release " + At(30, 100));
			// Here the straight path runs from the stroke's end at (30, 40) to (30, 100), which
			// again crosses (30, 60).
			Same(Color.white, Painter.baseTex.GetPixel(30, 60));

			// back in the scene, the same picture opens again from its asset
			Host.Load(Coloring.Index);
			Get<AssetScript>("AssetScript").imageSet[1] = asset;
			Do("wait 0.1", "click Picture1", "wait 0.3");
			Assert.Single(UndoRedoControl.actions);
			Same(Color.white, Painter.baseTex.GetPixel(20, 20));
			Same(new Color(0.7f, 0.7f, 0.7f), Painter.baseTex.GetPixel(39, 60));
			// The asset still holds 0.85 at the grey edge while the open texture holds 0.7, so
			// quantising works on a separate texture.
			Same(new Color(0.85f, 0.85f, 0.85f), asset.GetPixel(39, 60));
		}

		[Fact]
		public void SavedPictureComesBack()
		{
			// With a fixed seed, the noise differs from the line art almost everywhere, so
			// matching two texels shows that the saved file was loaded instead of the asset.
			var saved = Noise(80, 120);
			File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "1coloringPictureedit0.png"), Png(saved));
			Host.Load(Coloring.Index);
			Get<AssetScript>("AssetScript").imageSet[1] = Picture();
			Do("wait 0.1", "click Picture1", "wait 0.3");
			Assert.NotNull(Host.Find("Content/1coloringPictureedit0"));
			Same(saved.GetPixel(40, 60), Painter.baseTex.GetPixel(40, 60));
			Same(saved.GetPixel(3, 7), Painter.baseTex.GetPixel(3, 7));
		}

		[Fact]
		public void LeavingAPictureSavesItsPaintWhichComesBackAfterARestart()
		{
			Host.Load(Coloring.Index);
			// No picture is swapped in, so the scene's own picture 1 opens; a bucket tap and a
			// brush stroke give it paint to save.
			Do("wait 0.1", "click Picture1", "wait 0.3", "click Color5", "tap " + At(100, 100));
			Do("click Brush", "click Color7", "drag " + At(50, 300) + " " + At(400, 300));
			var painted = Painter.baseTex.GetPixels32();
			Do("key Escape");
			Assert.True(Get("SelectPictureMenu").activeSelf && !Get("ColoringMenu").activeSelf && !Get("Quad").activeSelf);
			Assert.NotNull(Host.Find("Content/1coloringPictureedit0"));
			Do("click Picture1", "wait 0.3");
			Assert.Equal(painted, Painter.baseTex.GetPixels32());
			// Back and a second Escape leave the colouring book; after one more frame the loaded
			// level index is 9.
			Do("click Back", "key Escape", "frames 1");
			Assert.Equal(9, Application.loadedLevel);

			// Host.Setup(Data) runs again before the reload, and the painted pixels come back from
			// what was saved on leaving.
			Host.Setup(Data);
			Host.Load(Coloring.Index);
			Do("wait 0.1", "click Picture1", "wait 0.3");
			Assert.Equal(painted, Painter.baseTex.GetPixels32());
		}

		[Fact]
		public void PackIsFetchedKeptAndFetchedAgainWhenItsVersionGrows()
		{
			// The first open at version 1 downloads the 80-wide pack and stores it under
			// Data/Assets. Version 2 downloads again and brings the 60-wide picture 5. A third
			// open at version 2 requests only the version.
			using (var server = new Server())
			{
				server.Files[VersionPath] = "1"u8.ToArray();
				server.Files[PackPath] = Pack(Picture());
				OpenPackPicture(server);
				Assert.Equal(80, Painter.baseTex.width);
				Assert.True(File.Exists(Path.Combine(Data, "Assets", "talkingassetbundle")));
				Assert.Equal(1, PlayerPrefs.GetInt("localBundleVersion"));

				server.Files[VersionPath] = "2"u8.ToArray();
				server.Files[PackPath] = Pack(new Texture2D(60, 60));
				OpenPackPicture(server);
				Assert.Equal(60, Painter.baseTex.width);
				Assert.Equal(2, PlayerPrefs.GetInt("localBundleVersion"));
				Assert.Equal(2, server.Requests.FindAll(p => p == PackPath).Count);

				OpenPackPicture(server); // same version: the kept pack, no download
				Assert.Equal(2, server.Requests.FindAll(p => p == PackPath).Count);
			}
		}

		[Fact]
		public void FailedUpdateOpensTheKeptPack()
		{
			// The kept pack and version 1 are set up before the server starts; the server reports
			// version 2 but has no pack file, so the download gets a 404.
			Directory.CreateDirectory(Path.Combine(Data, "Assets"));
			File.WriteAllBytes(Path.Combine(Data, "Assets", "talkingassetbundle"), Pack(Picture()));
			PlayerPrefs.SetInt("localBundleVersion", 1);
			using (var server = new Server())
			{
				server.Files[VersionPath] = "2"u8.ToArray();
				OpenPackPicture(server);
				Assert.Equal(80, Painter.baseTex.width);
				Assert.True(Get("NetworkError").activeSelf);
				Assert.Equal(1, PlayerPrefs.GetInt("localBundleVersion"));
			}
		}

		/// <summary>Opens the colouring book, waits for its version check to be answered and picks picture 5.</summary>
		static void OpenPackPicture(Server server)
		{
			Host.Load(Coloring.Index);
			// The waits let the version check and any download finish before Picture5 is clicked
			// and the picture loads.
			Do("wait 0.5", "click Picture5", "wait 1");
			Assert.True(Get("Quad").activeSelf, "the pack picture opens");
		}

		/// <summary>The screen point over texel (x, y) of the open picture.</summary>
		static string At(int x, int y)
		{
			var quad = Get("Quad").transform;
			// The texel centre's share of the size, minus 0.5, is an offset from the quad's centre
			// in units of its scale; for x = 10 of 80, 10.5 / 80 - 0.5 = -0.36875, so the point
			// lies 0.36875 of the quad's width left of centre.
			var world = quad.position + new Vector3(((x + 0.5f) / Painter.baseTex.width - 0.5f) * quad.localScale.x, ((y + 0.5f) / Painter.baseTex.height - 0.5f) * quad.localScale.y, 0);
			var s = Camera.main.WorldToScreenPoint(world);
			// Invariant formatting keeps a dot as the decimal mark, so the comma between x and y
			// is the only comma in the command.
			return s.x.ToString("F1", CultureInfo.InvariantCulture) + "," + s.y.ToString("F1", CultureInfo.InvariantCulture);
		}

		static void Same(Color expected, Color actual)
		{
			// Each channel, alpha included, may differ by less than 0.01, which absorbs the 8-bit
			// rounding of values read back from bytes.
			Assert.True(Math.Abs(expected.r - actual.r) < 0.01f && Math.Abs(expected.g - actual.g) < 0.01f && Math.Abs(expected.b - actual.b) < 0.01f && Math.Abs(expected.a - actual.a) < 0.01f,
				"expected " + expected + ", was " + actual);
		}

		/// <summary>Line art, 80 by 120 (taller than wide): white, split down x = 40 by a black line with grey (0.85) edges.</summary>
		static Texture2D Picture()
		{
			var t = new Texture2D(80, 120);
			for (int y = 0; y < 120; y++)
			{
				t.SetPixel(39, y, new Color(0.85f, 0.85f, 0.85f)); t.SetPixel(40, y, Color.black); t.SetPixel(41, y, new Color(0.85f, 0.85f, 0.85f));
			}
			return t;
		}

		static Texture2D Noise(int w, int h)
		{
			// The fixed seed 7 makes the noise the same in every run.
			var rnd = new System.Random(7);
			var t = new Texture2D(w, h);
			for (int y = 0; y < h; y++) for (int x = 0; x < w; x++) t.SetPixel(x, y, new Color32((byte)rnd.Next(256), (byte)rnd.Next(256), (byte)rnd.Next(256), 255));
			return t;
		}

		/// <summary>The picture pack: a zip of PNGs, picture 5 and a noisy 6 that makes it big enough to count.</summary>
		static byte[] Pack(Texture2D picture5)
		{
			var ms = new MemoryStream();
			// leaveOpen keeps the MemoryStream usable after the archive is disposed; disposal
			// writes the zip's central directory, so ToArray must come after the using block.
			using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
				foreach (var e in new Dictionary<string, Texture2D> { { "5.png", picture5 }, { "6.png", Noise(64, 64) } })
					using (var s = zip.CreateEntry(e.Key).Open()) s.Write(Png(e.Value));
			return ms.ToArray();
		}

		static byte[] Png(Texture2D t)
		{
			var raw = new MemoryStream();
			// PNG stores the top row first while Texture2D counts y from the bottom, so rows run
			// from height - 1 down; each row starts with filter byte 0 followed by RGBA bytes.
			for (int y = t.height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < t.width; x++) { Color32 c = t.GetPixel(x, y); raw.Write(new[] { c.r, c.g, c.b, c.a }); }
			}
			var z = new MemoryStream();
			// Disposing the ZLibStream flushes the last compressed block, so z is read only
			// afterwards; leaveOpen keeps z alive for that.
			using (var zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var head = new MemoryStream();
			// IHDR holds width and height, then bit depth 8, colour type 6 for RGBA, and zero
			// compression, filter and interlace methods.
			head.Write(BigEndian(t.width)); head.Write(BigEndian(t.height)); head.Write(new byte[] { 8, 6, 0, 0, 0 });
			Chunk(png, "IHDR", head.ToArray()); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			var body = new MemoryStream();
			body.Write(System.Text.Encoding.ASCII.GetBytes(type)); body.Write(data);
			// This is PNG's CRC-32, computed bit by bit with the reflected polynomial, starting
			// from all ones and inverted at the end; it covers the type and the data but not the
			// length.
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body.ToArray())
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			s.Write(BigEndian(data.Length)); body.WriteTo(s); s.Write(BigEndian((int)~crc));
		}

		/// <summary>
		/// PNG integers are big-endian, so 80 becomes 0, 0, 0, 80.
		/// </summary>
		static byte[] BigEndian(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

		/// <summary>A web server on this machine serving the test's files; GAME_WWW_BASE points the game's addresses at it while it runs.</summary>
		sealed class Server : IDisposable
		{
			readonly HttpListener listener = new HttpListener();
			public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
			public readonly List<string> Requests = new List<string>();

			public Server()
			{
				// Binding to port 0 lets the system choose a free port, which is read and then
				// released for the HttpListener prefix.
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
				probe.Stop();
				listener.Prefixes.Add(url);
				listener.Start();
				// The environment variable is set last, after the listener has started.
				Task.Run(Serve);
				Environment.SetEnvironmentVariable("GAME_WWW_BASE", url);
			}

			async Task Serve()
			{
				while (true)
				{
					HttpListenerContext ctx;
					// GetContextAsync throws once Dispose closes the listener, and that ends the
					// loop.
					try { ctx = await listener.GetContextAsync(); } catch (Exception) { return; }
					string path = ctx.Request.Url.AbsolutePath;
					byte[] body;
					// Every path is recorded whether or not a file is registered for it, so tests
					// can count pack downloads.
					lock (Files) { Requests.Add(path); Files.TryGetValue(path, out body); }
					// A path with no registered body gets 404 and an empty response, which is how
					// a missing pack is served.
					ctx.Response.StatusCode = body == null ? 404 : 200;
					if (body != null) ctx.Response.OutputStream.Write(body);
					ctx.Response.Close();
				}
			}

			public void Dispose()
			{
				// Clearing the variable stops the game's addresses pointing here once the listener
				// is closed.
				Environment.SetEnvironmentVariable("GAME_WWW_BASE", null);
				listener.Close();
			}
		}
	}
}
