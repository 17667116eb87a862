/*
 * Builds three mini-game scenes entirely in code and registers each builder with Host under its
 * scene number. Each builder creates objects through the Build helpers, adds the game scripts, and
 * wires their public fields and button callbacks. Objects are made before the fields that point at
 * them are filled, so templates such as the Kocka, the particle holder and the balls exist before
 * the levels copy them. The local helpers do the following: ButtonAt places buttons, Panel makes
 * hidden dialogs, Trigger adds trigger boxes, and Set writes fields by name through reflection.
 * DrawLines also reads the Layouts and Borders tables.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Start.Build;

namespace Start
{
	/// <summary>Scenes 18, 8 and 10: draw lines, cars and tic-tac-toe.</summary>
	public static class MiniGames
	{
		public static void Register()
		{
			Host.Register(18, "DrawLines", DrawLines);
			Host.Register(8, "Cars", Cars);
			Host.Register(10, "TicTacToe", TicTacToe);
		}

		/// <summary>Scene 10: nine GridSpace buttons "Space1".."Space9" (top row first), the side panels
		/// "PlayerX" and "PlayerO" (their buttons pick the side), and "GameOverPanel" with the result.</summary>
		static void TicTacToe()
		{
			MainCamera();
			Obj("HappinesMiniGames").AddComponent<HappinesMiniGames>();
			var canvas = UI("Canvas", null, 0, 0, 1920, 1080);
			var cont = Obj("GameController").AddComponent<GameCont>();
			// One AudioSource on the controller is shared by all nine spaces for their click
			// sound.
			var click = cont.gameObject.AddComponent<AudioSource>();
			cont.spaces = new GridSpace[9];
			for (int i = 0; i < 9; i++)
			{
				// Column is i % 3 and row is i / 3, and y falls by 200 per row, so the top row
				// comes first: i = 0 lands at (760, 740) and i = 4 at the centre (960, 540).
				var b = ButtonAt("Space" + (i + 1), canvas, 760 + 200 * (i % 3), 740 - 200 * (i / 3), null);
				var space = b.AddComponent<GridSpace>();
				space.button = b.GetComponent<Button>();
				space.buttonText = Label("Text", b);
				space.zvukKlik = click;
				space.Muzika = Clip("klik");
				// A click on the button calls SetSpace on that space.
				space.button.onClick.AddListener(space.SetSpace);
				cont.spaces[i] = space;
			}
			// The X panel sits left at x 360 and the O panel right at x 1560, both at mid-height.
			cont.playerX = Side(canvas, "X", 360, cont);
			cont.playerO = Side(canvas, "O", 1560, cont);
			cont.activePlayerColor = new PlayerColor { panelColor = Color.white, textColor = Color.black };
			cont.inactivePlayerColor = new PlayerColor { panelColor = Color.gray, textColor = Color.white };
			cont.gameOverPanel = UI("GameOverPanel", canvas, 960, 540, 800, 400);
			cont.gameOverText = Label("GameOverText", cont.gameOverPanel);
			ButtonAt("RestartButton", cont.gameOverPanel, 0, -120, cont.RestartGame);
		}

		static Player Side(GameObject canvas, string side, float x, GameCont cont)
		{
			// The lambda captures the side letter, so the X panel's click passes "X" to
			// SetStartingSide and the O panel's passes "O".
			var panel = ButtonAt("Player" + side, canvas, x, 540, () => cont.SetStartingSide(side));
			// The Player gets the panel's Image and Button and a label that shows the side letter.
			return new Player { panel = panel.GetComponent<Image>(), button = panel.GetComponent<Button>(), text = Label("Text", panel, side) };
		}

		static GameObject ButtonAt(string name, GameObject parent, float x, float y, System.Action onClick)
		{
			var go = Build.Button(name, parent, onClick);
			// Setting the local position after Build.Button creates the button overrides whatever
			// position it had at creation.
			go.transform.localPosition = new Vector3(x, y, 0);
			return go;
		}

		static GameObject Panel(string name, GameObject parent)
		{
			// Panels are 800 by 600 at screen centre and start inactive until a script shows them.
			var go = UI(name, parent, 960, 540, 800, 600);
			go.SetActive(false);
			return go;
		}
		static GameObject Trigger(string name, GameObject parent, float x, float y, float w, float h)
		{
			var go = Obj(name, parent, x, y);
			var c = go.AddComponent<BoxCollider2D>();
			c.size = new Vector2(w, h);
			// These are trigger colliders, so they report overlaps without blocking movement.
			c.isTrigger = true;
			return go;
		}
		static void Set(object o, string field, object value)
		{
			// GetField searches both public and non-public instance fields; a name with no
			// matching field makes GetField return null and the SetValue call throw.
			o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
		}

		/// <summary>Where the two balls of each colour lie, as (column, row) in the board's lower-left 3x3 cells:
		/// blue, blue's pair, red, red's pair, green, green's pair. Each layout fills the nine cells.</summary>
		static readonly Vector2[][] Layouts =
		{
			new[] { new Vector2(0, 2), new Vector2(2, 2), new Vector2(0, 1), new Vector2(2, 1), new Vector2(0, 0), new Vector2(2, 0) },
			new[] { new Vector2(0, 0), new Vector2(0, 2), new Vector2(1, 0), new Vector2(1, 2), new Vector2(2, 0), new Vector2(2, 2) },
			new[] { new Vector2(0, 2), new Vector2(0, 0), new Vector2(1, 2), new Vector2(2, 2), new Vector2(1, 1), new Vector2(1, 0) },
		};
		/// <summary>The border prefabs Grid1's p1-p9InstantiateGranica load, by row (bottom first) and column.</summary>
		static readonly string[] Borders = { "Granica1Dole", "Granica2Dole", "Granica3Dole", "Granica1Sredina", "GranicaSredina", "Granica3Sredina", "Granica1Gore", "Granica2Gore", "Granica3Gore" };

		/// <summary>
		/// Scene 18, draw lines: "ManagerDriveLine" (DrawLinesManager), the size picker "PickMenu" (Scroller;
		/// "Next", "Previous", "Play3x3", "Play4x4", "Play5x5"), ten Grid1 levels for each size under
		/// "GridSve/Object3x3".."Object5x5" ("Level1".."Level10"), the dragged "Kocka" (KockaEnter),
		/// "Strelice" for the arrows, "FindAndDestroy", "PartikalKolajder", and the panels. A cell is one
		/// unit; a border prefab (scaled 16.896 times a cell by its script) holds the "Levo" trigger on the
		/// cell's left edge, "Dole" on its bottom edge, and "GornjiDestroy"/"DodnjiDestroy" on the board's
		/// top and bottom edges.
		/// </summary>
		static void DrawLines()
		{
			MainCamera();
			Obj("HappinesMiniGames").AddComponent<HappinesMiniGames>();
			var prefabs = Hidden("Prefabs");
			var kocka = Obj("Kocka");
			// Layer 2 is Unity's built-in Ignore Raycast layer.
			kocka.layer = 2;
			kocka.AddComponent<SpriteRenderer>();
			var kc = kocka.AddComponent<BoxCollider2D>();
			kc.size = new Vector2(0.2f, 0.2f);
			// The Kocka's collider is a 0.2 by 0.2 box that starts disabled.
			kc.enabled = false;
			var partikal = Obj("PartikalKolajder");
			Hidden("Particle", partikal);
			var strelice = Obj("Strelice");
			Obj("FindAndDestroy").AddComponent<FindAndDestroy>();
			var background = Obj("GridBackground");
			background.AddComponent<SpriteRenderer>();

			// Each arrow template is created under Prefabs and tagged, so it can be found by its
			// tag.
			System.Func<string, string, GameObject> arrow = (name, tag) => { var a = Obj(name, prefabs); a.tag = tag; a.AddComponent<SpriteRenderer>(); return a; };
			kocka.With<KockaEnter>(k =>
			{
				k.StrelicaPlava = arrow("StrelicaPlava", "plava");
				k.StrelicaCrvena = arrow("StrelicaCrvena", "Crvene");
				k.StrelicaZelena = arrow("StrelicaZelena", "Zelene");
			});
			// Each ball template is a trigger circle of radius 0.4 whose KockaSkripta points at
			// the Kocka and the particle holder, so those two must be created first.
			System.Func<string, GameObject> ball = name =>
			{
				var b = Obj(name, prefabs);
				b.AddComponent<SpriteRenderer>();
				var c = b.AddComponent<CircleCollider2D>();
				c.radius = 0.4f;
				c.isTrigger = true;
				b.With<KockaSkripta>(k => { k.Kocka = kocka; k.PartikalDrag = partikal; });
				return b;
			};
			// Each tint template is a parent with one child whose tag is the same as the child's
			// name.
			System.Func<string, string, GameObject> tint = (name, child) =>
			{
				var t = Obj(name, prefabs);
				var c = Obj(child, t);
				c.tag = child;
				c.AddComponent<SpriteRenderer>();
				return t;
			};
			// The order is blue, blue's pair, red, red's pair, green, green's pair, and the level
			// fields below index it in that order.
			var balls = new[] { ball("LopticaP"), ball("LopticaPZ"), ball("LopticaC"), ball("LopticaCZ"), ball("LopticaZ"), ball("LopticaZZ") };
			var plava = tint("PlavaKocka", "PlavChild"); plava.AddComponent<PlavoPolje>();
			var crvena = tint("CrvenaKocka", "CrvenChild"); crvena.AddComponent<CrvenoPolje>();
			var zelena = tint("ZelenaKocka", "ZelenChild"); zelena.AddComponent<ZelenoPolje>();
			// A border's script scales it by 16.896, so sizes given as multiples of Cell come out
			// in whole units. For example, 0.5f * Cell ends up half a unit from the centre, on the
			// cell's edge.
			const float Cell = 1f / 16.896f;
			for (int i = 0; i < 9; i++)
			{
				// Borders is ordered bottom row first, so i = 4 gives row 1, column 1, which is
				// "GranicaSredina". That border gets both a Levo and a Dole trigger.
				int row = i / 3, col = i % 3;
				var g = Obj(Borders[i], prefabs);
				// Cells in the left column have no Levo trigger and cells in the bottom row have
				// no Dole trigger, because those edges are the board's outer edges.
				if (col > 0) Trigger("Levo", g, -0.5f * Cell, 0, 0.1f * Cell, 0.6f * Cell);
				if (row > 0) Trigger("Dole", g, 0, -0.5f * Cell, 0.6f * Cell, 0.1f * Cell);
				if (row == 2) Trigger("GornjiDestroy", g, 0, 0.5f * Cell, Cell, 0.1f * Cell);
				if (row == 0) Trigger("DodnjiDestroy", g, 0, -0.5f * Cell, Cell, 0.1f * Cell);
				// The template is stored in Resources.Prefabs under its own name, so a load by
				// that name returns it.
				Resources.Prefabs[g.name] = g;
			}

			var canvas = UI("Canvas", null, 0, 0, 1920, 1080);
			var driveCanvas = canvas.AddComponent<DriveCanvas>();
			var zsound = canvas.AddComponent<ZSound>();
			var timer = Label("TimerText", canvas, "10");
			timer.transform.localPosition = new Vector3(960, 1000, 0);
			// A 4 by 4 texture at 4 pixels per unit gives a sprite exactly one unit square, which
			// is one cell.
			var cellSprite = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f), 4f);
			var gridSve = Obj("GridSve");
			System.Func<int, GameObject[]> levels = n =>
			{
				// Each board size gets a holder named like "Object3x3" under GridSve, and its ten
				// levels sit inside that holder.
				var size = Hidden("Object" + n + "x" + n, gridSve);
				var list = new GameObject[10];
				for (int i = 0; i < 10; i++)
				{
					list[i] = Hidden("Level" + (i + 1), size);
					var g = list[i].AddComponent<Grid1>();
					var at = Layouts[i % 3];
					// The shift rotates which slot each colour takes. For i = 4, the level uses
					// layout 1 with shift 2, so blue takes at[2] = (1,0), blue's pair takes at[3]
					// = (1,2), and green wraps round to at[0]. For i = 9, the shift is 0 again
					// with layout 0, the same placement as i = 0.
					int shift = 2 * (i / 3 % 3);
					System.Func<int, Vector2> pos = k => at[(k + shift) % 6];
					g.pozicijaPlave = pos(0); g.pozicijaPlave2 = pos(1);
					g.pozicijaCrvene = pos(2); g.pozicijaCrvene2 = pos(3);
					g.pozicijaZelene = pos(4); g.pozicijaZelene2 = pos(5);
					g.LopticaPlava = balls[0]; g.LopticaPlavaZ = balls[1];
					g.LopticaCrvena = balls[2]; g.LopticaCrvenaZ = balls[3];
					g.LopticaZelena = balls[4]; g.LopticaZelenaZ = balls[5];
					g.PlavaKocka = plava; g.CrvenaKocka = crvena; g.ZelenaKocka = zelena;
					g.TimerText = timer;
					g.Kocka = kocka;
					g.PartikalInstantiate = partikal;
					// The rows, cols, gridSize and cellSprite fields are written by name through
					// Set, which also reaches non-public fields.
					Set(g, "rows", n); Set(g, "cols", n);
					Set(g, "gridSize", new Vector2(n, n));
					Set(g, "cellSprite", cellSprite);
				}
				return list;
			};

			var mgrGo = Obj("ManagerDriveLine");
			mgrGo.AddComponent<AudioSource>();
			var m = mgrGo.AddComponent<DrawLinesManager>();
			m.Grid3x3Level = levels(3); m.Grid4x4Level = levels(4); m.Grid5x5Level = levels(5);
			// The level's parent is the size holder made inside levels.
			m.Object3x3 = m.Grid3x3Level[0].transform.parent.gameObject;
			m.Object4x4 = m.Grid4x4Level[0].transform.parent.gameObject;
			m.Object5x5 = m.Grid5x5Level[0].transform.parent.gameObject;
			m.GridSve = gridSve;
			m.GridBackground = background;
			m.Strelice = strelice;
			m.PareText = Label("PareText", canvas, "0");
			m.PareText.transform.localPosition = new Vector3(1700, 1000, 0);

			m.PickMenu = UI("PickMenu", canvas, 960, 540, 1920, 1080);
			var scroller = m.PickMenu.AddComponent<Scroller>();
			var names = new[] { "3x3", "4x4", "5x5" };
			// This array is index-matched with names, so "3x3" opens through OpenTri.
			var opens = new System.Action[] { scroller.OpenTri, scroller.OpenCetri, scroller.OpenPet };
			scroller.ScrolObjects = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				// Copying into a local gives each lambda its own action. Capturing the loop's i
				// would leave every button reading opens[3] after the loop ends.
				var open = opens[i];
				scroller.ScrolObjects[i] = UI("Pick" + names[i], m.PickMenu);
				// The click plays the click sound before opening the chosen size.
				Button("Play" + names[i], scroller.ScrolObjects[i], () => { zsound.SoundClick(); open(); });
			}
			ButtonAt("Next", m.PickMenu, 700, 0, scroller.Add);
			ButtonAt("Previous", m.PickMenu, -700, 0, scroller.Remove);
			ButtonAt("PauseButton", canvas, 1850, 1010, m.OpenPause);

			// The pause menu's four buttons are stacked 100 apart from y 150 down to -150.
			m.PauseMeni = Panel("PauseMeni", canvas);
			ButtonAt("PlayButton", m.PauseMeni, 0, 150, m.PlayButton);
			m.Zvuk1 = ButtonAt("SoundButton", m.PauseMeni, 0, 50, m.Zvuk).GetComponent<Image>();
			ButtonAt("PauseRestart", m.PauseMeni, 0, -50, m.Restart);
			ButtonAt("PauseQuit", m.PauseMeni, 0, -150, m.Quit);

			m.Completed = Panel("Completed", canvas);
			ButtonAt("ContinueButton", m.Completed, 0, -150, m.Continue);

			m.GameOver = Panel("GameOver", canvas);
			m.TextScore = Label("TextScore", m.GameOver);
			ButtonAt("TryAgain", m.GameOver, 0, -50, m.ContinueOver);
			// Restart from game over calls ZoviReklamu before driveCanvas.Restartlevel.
			ButtonAt("GameOverRestart", m.GameOver, 0, -150, () => { m.ZoviReklamu(); driveCanvas.Restartlevel(); });
			ButtonAt("GameOverQuit", m.GameOver, 0, -250, m.Quit);

			m.WatchVideo = Panel("WatchVideo", canvas);
			m.AreYouSure = Panel("AreYouSure", canvas);
			m.ThanksForWatching = Panel("ThanksForWatching", canvas);
			// This closes all three video dialogs, shows GameOver, then has the manager fill in
			// the score. Both AreYouSureYes and ThanksOk end here.
			System.Action showScore = () => { m.WatchVideo.SetActive(false); m.AreYouSure.SetActive(false); m.ThanksForWatching.SetActive(false); m.GameOver.SetActive(true); m.Score(); };
			ButtonAt("WatchVideoYes", m.WatchVideo, 0, -100, m.gledajVideoZaDupliCoins);
			// Declining opens AreYouSure on top while WatchVideo stays open, so AreYouSureNo
			// returns to the video offer.
			ButtonAt("WatchVideoNo", m.WatchVideo, 0, -200, () => m.AreYouSure.SetActive(true));
			ButtonAt("AreYouSureYes", m.AreYouSure, 0, -100, showScore);
			ButtonAt("AreYouSureNo", m.AreYouSure, 0, -200, () => m.AreYouSure.SetActive(false));
			ButtonAt("ThanksOk", m.ThanksForWatching, 0, -100, showScore);
		}

		/// <summary>
		/// Scene 8, cars: "MainManager" is the player's car (CarControl, its collider and sprite; "car" is its
		/// animated body), moved between the three lanes by the "Levo" and "Desno" buttons. Traffic, coins and
		/// diamonds (Kretnja) start at the top; passing "Udarac" makes another, reaching "Unisti" removes
		/// them. "Put" is the road (PutSkripta), "audio" the music (audioManager), "GameOverPanel" has
		/// "Restart" and "Back".
		/// </summary>
		static void Cars()
		{
			MainCamera();
			Obj("HappinesMiniGames").AddComponent<HappinesMiniGames>();
			var prefabs = Hidden("Prefabs");
			var put = Obj("Put");
			// The road is stretched to 6 by 10, which covers the three lanes.
			put.transform.localScale = new Vector3(6, 10, 1);
			put.AddComponent<MeshRenderer>();
			put.AddComponent<PutSkripta>();
			var audio = Obj("audio");
			var music = audio.AddComponent<AudioSource>();
			music.clip = Clip("muzika", 60);
			music.loop = true;
			audio.With<audioManager>(a => { a.Muzika = music; a.Boom = Clip("boom", 2); });
			// Udarac is a 6-wide strip at the origin across all lanes. Unisti sits at y -3.5,
			// below the car at y -2.
			Trigger("Udarac", null, 0, 0, 6, 0.5f).AddComponent<Udarac>();
			Trigger("Unisti", null, 0, -3.5f, 6, 1).AddComponent<Unisti1>();

			System.Func<string, string, GameObject> mover = (name, tag) =>
			{
				// Each mover has a 0.8 by 1.2 trigger box, the same size as the car's collider,
				// and its tag marks its kind.
				var go = Trigger(name, prefabs, 0, 0, 0.8f, 1.2f);
				go.tag = tag;
				go.AddComponent<SpriteRenderer>();
				go.AddComponent<Kretnja>();
				return go;
			};
			var car = Obj("MainManager", null, 0, -2);
			car.AddComponent<SpriteRenderer>();
			// The car's collider is solid, not a trigger, so the movers' triggers are the ones
			// that report the overlaps.
			car.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 1.2f);
			car.AddComponent<AudioSource>();
			var c = car.AddComponent<CarControl>();
			c.MainCar = car;
			c.kola = Obj("car", car).AddComponent<Animator>();
			c.Crveno = Obj("Crveno", car);
			c.Plavo = Obj("Plavo", car);
			c.Eksplodiren = Obj("Eksplodiren", car);
			c.Speed = 10;
			// The lanes are at x -1.5, 0 and 1.5. The car drives at y -2, and the movers start at
			// y 6 in the same lanes.
			c.Pozicija = new List<Vector2> { new Vector2(-1.5f, -2), new Vector2(0, -2), new Vector2(1.5f, -2) };
			c.ProtivniciPozicija = new List<Vector2> { new Vector2(-1.5f, 6), new Vector2(0, 6), new Vector2(1.5f, 6) };
			var coin = mover("Novcic", "novac");
			// The six entries hold one coin object twice, at positions 2 and 4.
			c.Protivnici = new List<GameObject> { mover("Auto1", "protivnik"), mover("Auto2", "protivnik"), coin, mover("Auto3", "protivnik"), coin, mover("Dijamant", "diamant") };
			c.Eskplozija = new List<GameObject>();
			// Four explosion templates, Eksplozija1 to Eksplozija4, are parented under Prefabs.
			for (int i = 1; i <= 4; i++) c.Eskplozija.Add(Obj("Eksplozija" + i, prefabs));
			c.Dim = Obj("Dim");
			c.Dim.AddComponent<ParticleSystem>();

			var canvas = UI("Canvas", null, 0, 0, 1920, 1080);
			c.Coin = Label("Coin", canvas, "0");
			c.Coin.transform.localPosition = new Vector3(960, 1000, 0);
			ButtonAt("Levo", canvas, 300, 200, c.Levo);
			ButtonAt("Desno", canvas, 1620, 200, c.Desno);
			c.GameOverPanel = Panel("GameOverPanel", canvas);
			// Restart calls ZoviReklamu before the car's Restart.
			ButtonAt("Restart", c.GameOverPanel, 0, -100, () => { c.ZoviReklamu(); c.Restart(); });
			ButtonAt("Back", c.GameOverPanel, 0, -200, c.BackToMeni);
		}
	}
}
