/*
 * Tests for three mini-games, each driven through the shared host by loading a scene by number and
 * sending scripted input lines: tic-tac-toe, a line-drawing puzzle and a lane-steering car game.
 * Small helpers read the tic-tac-toe board, check it for a winning line, draw puzzle paths
 * straight or along a bent route, and list and steer towards falling objects. Each test then
 * asserts on visible objects, texts, sounds, static game fields, PlayerPrefs and the scenes
 * loaded.
 */
using System.Linq;
using Start;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class MiniGamesTests : Play
	{
		/// <summary>
		/// Reads the labels of Space1 to Space9 into indices 0 to 8, so Space5 is index 4.
		/// </summary>
		static string[] Board() { return Enumerable.Range(1, 9).Select(i => Get<GridSpace>("Space" + i).buttonText.text).ToArray(); }
		static bool Line(string[] b, string s)
		{
			// The eight ways to win: three rows, three columns and two diagonals, as board
			// indices.
			int[][] lines = { new[] { 0, 1, 2 }, new[] { 3, 4, 5 }, new[] { 6, 7, 8 }, new[] { 0, 3, 6 }, new[] { 1, 4, 7 }, new[] { 2, 5, 8 }, new[] { 0, 4, 8 }, new[] { 2, 4, 6 } };
			// True if every cell of any one line holds s.
			return lines.Any(l => l.All(i => b[i] == s));
		}

		[Fact]
		public void TicTacToeSidesTakeTurns()
		{
			Host.Load(10);
			Do("click Space5");
			// A cell clicked before a side is chosen stays empty.
			Assert.Equal("", Board()[4]);
			Do("click PlayerX", "click Space5");
			Assert.Equal("X", Board()[4]);
			// The side to move is shown white and the other gray, so after X plays the O image
			// turns white.
			Assert.Equal(Color.white, Get<Image>("PlayerO").color);
			// After 1.2 seconds exactly one O has been placed and the colours swap back.
			Do("wait 1.2");
			Assert.Equal(1, Board().Count(s => s == "O"));
			Assert.Equal(Color.white, Get<Image>("PlayerX").color);
			Assert.Equal(Color.gray, Get<Image>("PlayerO").color);
		}

		[Fact]
		public void TicTacToeLineWinsFullGridDraws()
		{
			Host.Load(10);
			bool won = false, drew = false;
			// Plays up to 200 games, stopping early once both a win and a draw have been seen.
			for (int game = 0; game < 200 && !(won && drew); game++)
			{
				Do("click PlayerO");
				while (!Get("GameOverPanel").activeSelf)
				{
					// Clicks the first empty cell, turning its zero-based index into a name (index
					// 0 gives Space1), then waits for the other side's reply.
					Do("click Space" + (System.Array.IndexOf(Board(), "") + 1), "wait 1.1");
				}
				var b = Board();
				string result = Get<Text>("GameOverText").text;
				// A draw needs a full grid with no line for either side; otherwise the message's
				// first character names the winner, whose line must be on the board.
				if (result == "Draw!") { drew = true; Assert.DoesNotContain("", b); Assert.False(Line(b, "X") || Line(b, "O")); }
				else { won = true; Assert.True(Line(b, result.Substring(0, 1)), result); }
				Do("click RestartButton");
				Assert.All(Board(), s => Assert.Equal("", s));
			}
			Assert.True(won && drew);
		}

		[Fact]
		public void TicTacToeEscapeGoesBack()
		{
			Host.Load(10);
			Do("click PlayerX", "key Escape");
			// Escape ends the game by loading "9 LoadingBack".
			Assert.Equal("9 LoadingBack", Engine.LoadedScenes.Last());
		}

		/// <summary>
		/// Drags from a colour's ball to its paired ball over 0.6 seconds.
		/// </summary>
		static void DrawPath(string colour) { Do("drag Loptica" + colour + "(Clone) Loptica" + colour + "Z(Clone) 0.6"); }
		/// <summary>Draws a colour from its ball in the 3x3 board's centre round the right column to its pair below.</summary>
		static void DrawRound(string colour)
		{
			// Corners of the route: right 108 px from (960,540), down to (1068,432), then left to
			// (960,432).
			int[] x = { 960, 1068, 1068, 960 }, y = { 540, 540, 432, 432 };
			Do("press Loptica" + colour + "(Clone)");
			// Splits each of the three legs into 12 moves with integer steps, so on the first leg
			// k=6 gives 960+108*6/12=1014.
			for (int i = 1; i < 4; i++) for (int k = 1; k <= 12; k++) Do("move " + (x[i - 1] + (x[i] - x[i - 1]) * k / 12) + "," + (y[i - 1] + (y[i] - y[i - 1]) * k / 12));
			Do("release");
		}

		[Fact]
		public void DrawLinesBoardCompletedPaysCoins()
		{
			Host.Load(18);
			Do("click Play3x3", "frames 3");
			Assert.True(Get("GridSve/Object3x3/Level1").activeInHierarchy);
			DrawPath("P"); DrawPath("C"); DrawPath("Z");
			Assert.True(Get("Completed").activeSelf);
			// Three paths complete the board and pay 2 coins, shown and saved.
			Assert.Equal("2", Get<Text>("PareText").text);
			Assert.Equal(2, PlayerPrefs.GetInt("DrawPare"));
			Do("click ContinueButton", "frames 3");
			Assert.True(Get("Object3x3/Level2").activeInHierarchy);
			Assert.False(Get("Object3x3/Level1").activeInHierarchy);
		}

		[Fact]
		public void DrawLinesWrongPathClearedFinishedColourShowsCells()
		{
			Host.Load(18);
			// Drags the P ball to a point that is not its pair.
			Do("click Play3x3", "frames 3", "drag LopticaP(Clone) 960,648 0.4", "frames 1");
			// The wrong path leaves no "plava" objects, and that colour's cell sprites stay
			// hidden.
			Assert.Empty(GameObject.FindGameObjectsWithTag("plava"));
			Assert.All(GameObject.FindGameObjectsWithTag("PlavChild"), c => Assert.False(c.GetComponent<SpriteRenderer>().enabled));
			DrawPath("P");
			// A finished path gives two "plava" objects and shows only its own colour's cells.
			Assert.Equal(2, GameObject.FindGameObjectsWithTag("plava").Length);
			Assert.All(GameObject.FindGameObjectsWithTag("PlavChild"), c => Assert.True(c.GetComponent<SpriteRenderer>().enabled));
			Assert.All(GameObject.FindGameObjectsWithTag("CrvenChild"), c => Assert.False(c.GetComponent<SpriteRenderer>().enabled));
			Assert.False(Get("Completed").activeSelf);
		}

		[Fact]
		public void DrawLinesTimerEndsGameOnceOnAnyBoard()
		{
			Host.Load(18);
			Do("click Next", "frames 1", "click Play4x4", "frames 2");
			// Shortens the timer so two one-second waits run it out.
			Grid1.Timer = 0.5f;
			Do("wait 1", "wait 1");
			Assert.True(Get("GameOver").activeSelf);
			Assert.False(Get("Object4x4/Level1").activeInHierarchy);
			// The end sound plays a single time even though time passes after the timer is out.
			Assert.Single(Get<AudioSource>("ManagerDriveLine").played);
			Assert.Equal("0", Get<Text>("TextScore").text);
			Do("click TryAgain", "frames 2");
			Assert.True(Get("Object4x4/Level1").activeInHierarchy);
			// TryAgain restores the board and a timer of 10, compared to whole units.
			Assert.Equal(10f, Grid1.Timer, 0);
		}

		[Fact]
		public void DrawLinesPauseStopsTimerRestartRunsTimeAgain()
		{
			Host.Load(18);
			Do("click Play3x3", "wait 1", "click PauseButton", "frames 1");
			float left = Grid1.Timer;
			Do("wait 2");
			// Pausing freezes the timer across two seconds and hides the grid.
			Assert.Equal(left, Grid1.Timer);
			Assert.False(Get("GridSve").activeSelf);
			Do("click PauseRestart", "frames 1");
			// PauseRestart sets time scale back to 1 and loads the scene again.
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(new[] { "18 DrawLines", "18 DrawLines" }, Engine.LoadedScenes);
		}

		[Fact]
		public void DrawLinesVideoDoublesCoinsOnceAndEachBoardGetsItsTime()
		{
			Host.Load(18);
			Do("click Play3x3", "frames 3");
			for (int i = 0; i < 10; i++)
			{
				// Every third board bends one colour round the right column: "Z", then "C", then "P".
				foreach (var c in new[] { "P", "C", "Z" }) if (i % 3 == 2 && c == "ZCP".Substring(i / 3, 1)) DrawRound(c); else DrawPath(c);
				Do("click ContinueButton", "frames 2");
			}
			// After ten boards play wraps round to Level1 with a fresh 10-second timer.
			Assert.True(Get("Object3x3/Level1").activeInHierarchy);
			Assert.Equal(10f, Grid1.Timer, 0);
			// Turns on the reward video so the game-over screen offers it.
			adsUnity.IMA_rewardVideo = true;
			Grid1.Timer = 0.5f;
			Do("wait 1");
			Assert.True(Get("WatchVideo").activeSelf);
			Do("click WatchVideoYes", "send ManagerDriveLine Odgledano", "click ThanksOk", "wait 0.2");
			// Ten boards at 2 coins each make 20, which the watched video doubles to 40.
			Assert.Equal(40, PlayerPrefs.GetInt("DrawPare"));
			Assert.Equal("40", Get<Text>("TextScore").text);
			Do("click TryAgain", "frames 2");
			Assert.True(Get("GridBackground").activeSelf);
			Assert.Equal(0.5f, Get<AudioSource>("ManagerDriveLine/menuSnd").volume);
			DrawPath("P"); DrawPath("C"); DrawPath("Z");
			// One more board adds 2 to the saved total, making 42.
			Assert.Equal(42, PlayerPrefs.GetInt("DrawPare"));
			Do("click ContinueButton", "frames 2");
			Grid1.Timer = 0.5f;
			Do("wait 1");
			Assert.Equal("22", Get<Text>("TextScore").text);
		}

		/// <summary>
		/// Lists enemies, coins and diamonds still above y = -1.4, nearest (lowest) first.
		/// </summary>
		static GameObject[] Movers() { return new[] { "protivnik", "novac", "diamant" }.SelectMany(GameObject.FindGameObjectsWithTag).Where(g => g.transform.position.y > -1.4f).OrderBy(g => g.transform.position.y).ToArray(); }
		/// <summary>Taps Levo or Desno once toward the lane at x.</summary>
		static void Steer(float x)
		{
			var car = Get<CarControl>("MainManager");
			// The current lane's x, read from the lane table at the car's lane index.
			float lane = car.Pozicija[car.PozMain].x;
			// A 0.1 dead band stops taps once aligned; only one tap is sent per call.
			if (x < lane - 0.1f) Do("click Levo"); else if (x > lane + 0.1f) Do("click Desno");
		}

		[Fact]
		public void CarsCrashEndsRun()
		{
			Host.Load(8);
			Do("frames 1");
			// Steers towards the nearest enemy for up to 300 steps of 3 frames until the explosion
			// shows.
			for (int i = 0; i < 300 && !Get("Eksplodiren").activeSelf; i++)
			{
				var car = Movers().FirstOrDefault(g => g.tag == "protivnik");
				if (car != null) Steer(car.transform.position.x);
				Do("frames 3");
			}
			Assert.True(Get("Eksplodiren").activeSelf);
			// The crash stops both the road and the player car.
			Assert.Equal(0f, PutSkripta.Speed);
			Assert.Equal(0f, CarControl.SpeedPr);
			Assert.Contains("boom", Get<AudioSource>("audio").played);
			Do("wait 3.1");
			Assert.True(Get("GameOverPanel").activeSelf);
			Do("click Restart", "frames 2");
			Assert.Equal(new[] { "8 Cars", "8 Cars" }, Engine.LoadedScenes);
			// After Restart reloads the scene the road speed is back at 0.5.
			Assert.Equal(0.5f, PutSkripta.Speed);
			Assert.False(Get("GameOverPanel").activeSelf);
		}

		[Fact]
		public void CarsCoinCountedAndKeptTrafficComesAndGoes()
		{
			Host.Load(8);
			Do("frames 1");
			var seen = new System.Collections.Generic.HashSet<GameObject>();
			// Runs until a coin is counted and a seen object other than a coin has been destroyed;
			// Unity's == null is true for destroyed objects.
			for (int i = 0; i < 600 && (CarControl.CoinBroji == 0 || !seen.Any(g => g == null && g.tag != "novac")); i++)
			{
				var next = Movers();
				seen.UnionWith(next);
				var car = Get<CarControl>("MainManager");
				// Lanes with no enemy below y = 2.5 within 0.1 of their x.
				var safe = car.Pozicija.Select(p => p.x).Where(x => !GameObject.FindGameObjectsWithTag("protivnik").Any(g => g.transform.position.y < 2.5f && Mathf.Abs(g.transform.position.x - x) < 0.1f)).ToList();
				var coin = next.FirstOrDefault(g => g.tag == "novac" && safe.Contains(g.transform.position.x));
				// Heads for a coin in a safe lane only until the first is taken, then keeps to the
				// nearest safe lane.
				if (coin != null && CarControl.CoinBroji == 0) Steer(coin.transform.position.x);
				else if (safe.Count > 0) Steer(safe.OrderBy(x => Mathf.Abs(x - car.Pozicija[car.PozMain].x)).First());
				Do("frames 3");
			}
			int coins = CarControl.CoinBroji;
			Assert.False(Get("Eksplodiren").activeSelf);
			Assert.True(coins > 0);
			Assert.Equal(coins.ToString(), Get<Text>("Coin").text);
			Assert.True(seen.Count > 2);
			Do("key Escape");
			Assert.Equal("9 LoadingBack", Engine.LoadedScenes.Last());
			// Escape saves the run's coins to "dodajNovac", which the next load reads back while
			// the on-screen count starts at 0.
			Assert.Equal(coins, PlayerPrefs.GetInt("dodajNovac"));
			Host.Load(8);
			Do("frames 1");
			Assert.Equal(coins, CarControl.dodajNovac);
			Assert.Equal("0", Get<Text>("Coin").text);
		}
	}
}
