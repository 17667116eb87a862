/*
 * Drives the clocks scene through the Play helpers: each test loads scene 5, clicks its buttons
 * and waits game time, then checks objects, texts, played sounds and PlayerPrefs. A shot waits
 * frame by frame until the current clock's hand points the wanted way, then clicks Tap. HitAClock
 * aims at the nearest other clock, and Miss aims where the other clocks leave the widest gap.
 * Control calls Get again on every use, so no reference is kept across the Host.Load calls. The
 * double-coins test turns on a static ad flag and turns it off in finally.
 */
using System;
using System.Linq;
using Start;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The clocks mini-game (scene 5): levels from the menu, survival, game over, stars and double coins.</summary>
	public class ClocksTests : Play
	{
		static LevelControl Control { get { return Get<LevelControl>("LevelControl"); } }

		/// <summary>Waits, as a player watches, until the current clock's hand points along dir.</summary>
		static void Aim(Func<Vector3, Vector3> dir)
		{
			var clock = Control.currenClock;
			// 600 frames at the default 1/30 s step is 20 s of game time, and a dot product above
			// 0.999 means the hand is within about 2.6 degrees of dir.
			for (int i = 0; i < 600; i++)
			{
				if (Vector3.Dot(clock.clockData.kim.transform.up, dir(clock.transform.position).normalized) > 0.999f) return;
				Engine.Frame();
			}
			throw new Exception("the hand never pointed there");
		}
		static ClockControl[] Others() { return Control.GetComponentsInChildren<ClockControl>().Where(c => c != Control.currenClock).ToArray(); }
		static void HitAClock()
		{
			var from = Control.currenClock.transform.position;
			var target = Others().OrderBy(c => (c.transform.position - from).magnitude).First();
			Aim(p => target.transform.position - p);
			Do("click Tap", "wait 2");
		}
		/// <summary>Aims where the clocks leave the widest gap, so the pointer leaves the screen.</summary>
		static void Miss()
		{
			var clocks = Others();
			var p = Control.currenClock.transform.position;
			// gap(d) is the smallest clearance along unit direction d: for each other clock, the
			// distance from its centre to the ray less its collider radius; a clock behind (along
			// < 0) or an empty set counts as 99. Example: a clock 3 ahead, 0.5 off the ray, radius
			// 0.4, leaves 0.1.
			Func<Vector3, float> gap = d => clocks.Select(c =>
			{
				var v = c.transform.position - p;
				float along = Vector3.Dot(v, d);
				return along < 0 ? 99f : (v - d * along).magnitude - c.GetComponent<CircleCollider2D>().bounds.extents.x;
			}).DefaultIfEmpty(99f).Min();
			// Tries 180 directions 2 degrees apart, from 0 to 358, and keeps the one with the
			// largest clearance.
			var miss = Enumerable.Range(0, 180).Select(a => new Vector3(Mathf.Cos(a * 2 * Mathf.Deg2Rad), Mathf.Sin(a * 2 * Mathf.Deg2Rad), 0)).OrderByDescending(gap).First();
			Aim(from => miss);
			Do("click Tap", "wait 4");
		}

		[Fact]
		public void LevelOneFromTheMenuWinsStarsAndUnlocksLevelTwo()
		{
			Host.Load(5);
			Do("click Level1", "wait 0.5");
			Assert.Equal(new Vector3(1.72f, 1.69f, 0), Get("Clock1").transform.position);
			Assert.Equal(1.2f, Get("Clock1").transform.localScale.x, 3);
			Assert.False(Get("Clock3").activeSelf);
			HitAClock();
			int star = Control.star;
			Assert.InRange(star, 1, 3);
			Assert.Equal("+" + star, Text("AddStar/Text"));
			Assert.Equal(new[] { "point", "clock", "win" }, Get<AudioSource>("SoundManager").played.Take(3));
			Assert.Equal(2, PlayerPrefs.GetInt("LevelUnlock"));
			Assert.Equal(star, PlayerPrefs.GetInt("Star"));
			Assert.Equal(2, Control.Level);

			Host.Load(5);
			var data = Control.gameData;
			Assert.Equal(data.colorUiUnlock, Get<Image>("Level1").color);
			Assert.True(Get("Level1/StarBackGround").activeSelf);
			Assert.Equal(data.colorUiActive, Get<Image>("Level2").color);
			Assert.Equal(data.colorUiLock, Get<Image>("Level3").color);
			Assert.False(Get<Button>("Level3").enabled);
			Assert.True(Get("Chapter2/Lock").activeSelf);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void SurvivalHasNoWinAndAMissSavesTheHighScore()
		{
			Host.Load(5);
			Do("click Survival");
			Assert.Equal(9, Control.GetComponentsInChildren<ClockControl>().Length);
			for (int i = 0; i < 9; i++) HitAClock();
			Assert.Equal("9", Text("Score"));
			Assert.True(Control.gameObject.activeSelf, "still in survival");
			// A clock put back in survival may land in the pointer's way: aim off again until one misses.
			for (int i = 0; i < 5 && !Get("Gameover").activeSelf; i++) Miss();
			Assert.True(Get("Gameover").activeSelf);
			int score = Control.score;
			Assert.Equal(score, PlayerPrefs.GetInt("HighScore"));
			Assert.Equal(TextManager.GetText("SCORE") + ":" + score, Text("ScoreOver"));
			Assert.Equal(TextManager.GetText("BEST SCORE") + ":" + score, Text("BestOver"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void TimeRunningOutEndsTheLevelAndStarsBuyARestart()
		{
			PlayerPrefs.SetInt("Star", 10);
			Host.Load(5);
			Do("click Level1", "wait 13");
			Assert.True(Get("Gameover").activeSelf);
			Assert.Equal("gameover", Get<AudioSource>("SoundManager").played.Last());
			Do("click RestartStar", "wait 1");
			Assert.Equal(5, PlayerPrefs.GetInt("Star"));
			Assert.False(Get("Gameover").activeSelf);
			Assert.True(Get("Clock1").activeSelf && Get("Clock2").activeSelf);
			Assert.InRange(Control.timeGame, 10f, 11.5f);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void ALevelPickedFromTheMenuOrRestartedWithStarsPaysOnlyWhatIsScoredInIt()
		{
			PlayerPrefs.SetInt("Star", 10);
			Host.Load(5);
			Do("click Level1", "wait 0.5");
			HitAClock();
			Do("wait 14");
			// After 14 s the level's time has run out, and the single hit has been paid as 1 coin.
			Assert.Equal(1, PlayerPrefs.GetInt("ukupnoCoinsClocks"));
			// the restart keeps the score, whose coin game over has saved already
			Do("click RestartStar", "wait 13");
			Assert.True(Get("Gameover").activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt("ukupnoCoinsClocks"));
			Do("click Home", "click Level1");
			// A level picked from the menu starts again at score 0, so its game over adds no coin.
			Assert.Equal("0", Text("Score"));
			Do("wait 13");
			Assert.True(Get("Gameover").activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt("ukupnoCoinsClocks"));
		}

		[Fact]
		public void DoubleCoinsOfferClosesOnWatchAndTheRewardDoublesTheCoins()
		{
			// The static flag is put back in finally so that a failed assertion cannot leave it on
			// for other tests.
			adsUnity.IMA_rewardVideo = true;
			try
			{
				Host.Load(5);
				Do("click Level1", "wait 0.5");
				HitAClock();
				Miss();
				Assert.True(Get("WatchVideo").activeSelf);
				Assert.False(Get("Gameover").activeSelf);
				Assert.Equal(1, PlayerPrefs.GetInt("ukupnoCoinsClocks"));
				Do("click WatchVideo/Watch");
				Assert.False(Get("WatchVideo").activeSelf);
				Do("wait 3");
				Assert.True(Get("ThanksForWatching").activeSelf);
				// The reward arrives as the message Odgledano sent to Canvas, after which the coin
				// total doubles from 1 to 2.
				Do("send Canvas Odgledano");
				Assert.Equal(2, PlayerPrefs.GetInt("ukupnoCoinsClocks"));
				Assert.Empty(Engine.Errors);
			}
			finally { adsUnity.IMA_rewardVideo = false; }
		}
	}
}
