/*
 * Builds scene 5, the clocks mini-game. Scene first fills one GameManagerData asset with level
 * times, colours and clips, then creates the canvas, camera, background, sound manager, the hidden
 * LevelControl with its clock pool and pointer, the level menu, the game-over panel and the
 * video-reward panels. Every component it creates is then linked to the same data, sound manager,
 * UiControl and LevelControl. The last links to UiControl are set only after all its panels exist.
 * Clock and LevelButton are helpers that Scene calls once per clock and once per level tile.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static Start.Build;

namespace Start
{
	/// <summary>
	/// Scene 5, the clocks mini-game: the level menu (two chapters of 20 levels, one page each), the
	/// clocks under LevelControl, the pointer, the game-over and double-coins panels on "Canvas"
	/// (the object the video reward "DupliCoinsClocks" is sent to). "Tap" is the full-screen button
	/// a tap in the game lands on.
	/// </summary>
	public static class Clocks
	{
		/// <summary>The levels the menu offers; each has its data file in src/Resources.</summary>
		public const int Chapters = 2, LevelsPerChapter = 20;
		/// <summary>Clocks under LevelControl: as many as the largest level and survival use.</summary>
		const int Pool = 9;

		public static void Register() { Host.Register(5, "Clocks", Scene); }

		static void Scene()
		{
			var data = ScriptableObject.CreateInstance<GameManagerData>();
			data.timeLevel = new float[Chapters * LevelsPerChapter];
			// Integer division gives a step every five levels: levels 0 to 4 get 12, levels 5 to 9
			// get 14, and level 39 gets 12 + 2 * 7 = 26.
			for (int i = 0; i < data.timeLevel.Length; i++) data.timeLevel[i] = 12 + 2 * (i / 5);
			data.Clock = Color.white;
			data.ActiveClock = new Color(1f, 0.35f, 0.3f);
			data.BackGround = new[] { new Color(0.2f, 0.6f, 0.9f), new Color(0.4f, 0.8f, 0.4f), new Color(0.9f, 0.6f, 0.2f) };
			data.colorUiLock = Color.gray;
			data.colorUiUnlock = Color.white;
			data.colorUiActive = Color.yellow;
			data.pointClip = Clip("point", 0.3f);
			data.clockClip = Clip("clock", 0.3f);
			data.winClip = Clip("win");
			data.gameoverClup = Clip("gameover");

			// UiControl wakes first: it sets the current level the menu pages read.
			var canvas = Obj("Canvas");
			var ui = canvas.AddComponent<UiControl>();
			MainCamera();
			Obj("HappinesMiniGames").AddComponent<HappinesMiniGames>();
			var background = Obj("BackGround", null, 0, 0, 1).AddComponent<SpriteRenderer>();
			// The scene starts on the first colour of the BackGround palette; UiControl receives
			// this renderer at the end as ui.backGround.
			background.color = data.BackGround[0];
			// The AudioSource is added inside the With callback, so it is on the sound manager's
			// own object before anything else uses it.
			var sound = Obj("SoundManager").With<SoundManager1>(s => { s.gameData = data; s.audioSound = s.gameObject.AddComponent<AudioSource>(); });

			// LevelControl starts hidden; the Survival button activates it, and so do the clocks
			// under it.
			var control = Hidden("LevelControl").AddComponent<LevelControl>();
			var spawn = control.gameObject.AddComponent<SpawmPoint>();
			spawn.deltaPoint = 2;
			// deltaPoint is set before SetPoint is called, so the call sees the value 2.
			spawn.SetPoint();
			// Nine pool clocks, Clock1 to Clock9, become children of LevelControl. They are hidden
			// together with it until a game starts.
			for (int i = 0; i < Pool; i++) Clock("Clock" + (i + 1), control.gameObject, data);
			var point = Hidden("Point").AddComponent<Pont>();
			var tip = point.gameObject.AddComponent<CircleCollider2D>();
			tip.radius = 0.1f;
			tip.isTrigger = true;
			point.control = control;
			point.soungMana = sound;
			// The template clock has no parent and is deactivated. It is separate from the nine
			// pool clocks and is kept only as control.clock.
			control.clock = Clock("ClockPrefab", null, data);
			control.clock.SetActive(false);
			control.point = point;
			control.gameData = data;
			control.uiControl = ui;
			control.soundManager = sound;

			Button("Tap", canvas, control.InputControl);
			var db = new UiDataBase();
			db.TimeGame = Label("TimeGame", canvas);
			db.Score = Label("Score", canvas);
			// The time and score labels stay hidden while the menu is up; the Survival handler
			// shows them.
			db.TimeGame.gameObject.SetActive(false);
			db.Score.gameObject.SetActive(false);

			var menu = UI("LevelMenu", canvas, 960, 540, 1920, 1080);
			menu.AddComponent<Button>();
			UI("Background", menu, 960, 540, 1920, 1080).AddComponent<Image>();
			db.LevelMenu = menu.GetComponent<Button>();
			// The content strip is 800 wide per chapter, so 1600 for two. Chapter c is placed at x
			// = 800 * (c - 1), which gives 0 and 800.
			var content = UI("Content", menu, 0, 0, 800 * Chapters, 600);
			for (int c = 1; c <= Chapters; c++)
			{
				var chapter = UI("Chapter" + c, content, 800 * (c - 1), 0, 800, 600);
				var levels = UI("Levels", chapter);
				// Level names run on across chapters: chapter 2, level 1 gives Level21, so the
				// tiles are named Level1 to Level40.
				for (int l = 1; l <= LevelsPerChapter; l++) LevelButton("Level" + ((c - 1) * LevelsPerChapter + l), levels, c, data, ui, menu);
				chapter.With<ChapterControl>(ch => { ch.gameData = data; ch.chapter = c; ch.Lock = UI("Lock", chapter); });
			}
			content.With<ScrollViewControl>(s => s.gameData = data);
			// The order matters: the time and score labels show and LevelControl is activated
			// before SuvivalGame is called on it.
			Button("Survival", menu, () =>
			{
				menu.SetActive(false);
				db.TimeGame.gameObject.SetActive(true);
				db.Score.gameObject.SetActive(true);
				control.gameObject.SetActive(true);
				control.SuvivalGame();
			});
			Button("Back", menu, ui.BacokToMeni);

			var over = UI("Gameover", canvas);
			db.Gameover = over;
			db.ScoreOver = Label("ScoreOver", over);
			db.StarOver = Label("StarOver", over);
			db.BestOver = Label("BestOver", over);
			ui.CoinsText = Label("Coins", over);
			// The Restart button's Button component is kept in the UI data, with an Icon image
			// under it.
			db.imaRestart1 = Button("Restart", over, ui.ResetButton).GetComponent<Button>();
			UI("Icon", db.imaRestart1.gameObject).AddComponent<Image>();
			Button("RestartStar", over, ui.ResetStarButton);
			Button("Home", over, ui.LoaHome);
			over.SetActive(false);

			ui.WatchVideo = UI("WatchVideo", canvas);
			ui.AreYouSure = UI("AreYouSure", canvas);
			ui.ThanksForWatching = UI("ThanksForWatching", canvas);
			// Both Watch buttons start the double-coins video. Close on the offer moves to the
			// AreYouSure panel, No there returns to game-over, and Ok after the video closes the
			// notice and restarts through ResetButton.
			Button("Watch", ui.WatchVideo, ui.gledajVideoZaDupliCoins);
			Button("Close", ui.WatchVideo, () => { ui.WatchVideo.SetActive(false); ui.AreYouSure.SetActive(true); });
			Button("Watch", ui.AreYouSure, ui.gledajVideoZaDupliCoins);
			Button("No", ui.AreYouSure, () => { ui.AreYouSure.SetActive(false); over.SetActive(true); });
			Button("Ok", ui.ThanksForWatching, () => { ui.ThanksForWatching.SetActive(false); ui.ResetButton(); });
			// All three video panels start hidden.
			ui.WatchVideo.SetActive(false);
			ui.AreYouSure.SetActive(false);
			ui.ThanksForWatching.SetActive(false);

			// The AddStar animator carries a Text child.
			ui.addStar = UI("AddStar", canvas).AddComponent<Animator>();
			Label("Text", ui.addStar.gameObject);
			// UiControl's references are set last, once every object they point to has been built.
			ui.backGround = background;
			ui.uiData = db;
			ui.control = control;
			ui.gameData = data;
			ui.soungMana = sound;
		}

		/// <summary>A clock: face, hand ("Kim", which the pointer follows), inner ring and centre, a round collider.</summary>
		static GameObject Clock(string name, GameObject parent, GameManagerData data)
		{
			var go = Obj(name, parent);
			go.AddComponent<Animator>();
			go.AddComponent<CircleCollider2D>();
			var face = go.AddComponent<SpriteRenderer>();
			var kim = Obj("Kim", go).AddComponent<SpriteRenderer>();
			var inner = Obj("IntClock", go).AddComponent<SpriteRenderer>();
			var center = Obj("Center", go).AddComponent<SpriteRenderer>();
			// Each clock gets a ColorClockData that links the shared colours to its four
			// renderers. It also gets two blank hand sprites, a speed range of 15 to 30, a scale
			// range of 0.8 to 1.1 and a starting scale of (1, 1, 2).
			go.With<ClockControl>(c =>
			{
				c.clockData = new ColorClockData { colorData = data, kim = kim, clock = face, intClock = inner, center = center };
				c.clockData.spriteTarget = new[] { BlankSprite("Kim"), BlankSprite("KimActive") };
				c.randomSpeed = new Vector2(15, 30);
				c.randomScale = new Vector2(0.8f, 1.1f);
				c.scaleBegin = new Vector3(1, 1, 2);
			});
			return go;
		}

		/// <summary>A level of the menu: its tile, number and star; picking it starts the level and closes the menu.</summary>
		static void LevelButton(string name, GameObject parent, int chapter, GameManagerData data, UiControl ui, GameObject menu)
		{
			var go = UI(name, parent);
			// The tile carries its own Image and Button, which the LevelUiData keeps together with
			// the shared data.
			var d = new LevelUiData { data = data, levelIma = go.AddComponent<Image>(), button = go.AddComponent<Button>() };
			d.textLevel = Label("Text", go);
			d.StarBackGround = UI("StarBackGround", go).AddComponent<Image>();
			d.starIma = UI("Star", d.StarBackGround.gameObject).AddComponent<Image>();
			// The star frame starts hidden.
			d.StarBackGround.gameObject.SetActive(false);
			var level = go.With<LevelUi>(l => { l.chapter = chapter; l.uiData = d; l.uiControl = ui; });
			// Listeners run in the order they were added: ButtonLevel starts the level first, and
			// only then is the menu hidden.
			d.button.onClick.AddListener(level.ButtonLevel);
			d.button.onClick.AddListener(() => menu.SetActive(false));
		}

		/// <summary>
		/// Engine.Blank returns a placeholder object of the asked type, which this helper casts to
		/// Sprite.
		/// </summary>
		static Sprite BlankSprite(string name) { return (Sprite)Engine.Blank(typeof(Sprite), name); }
	}
}
