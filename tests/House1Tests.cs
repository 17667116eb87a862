/*
 * Plays the house from the splash screen onward using typed input commands. It checks meters,
 * rooms, camera and panel motion, touch reactions, feeding, the supermarket, levels and mini-game
 * rewards through Managers, the animator, UI texts and PlayerPrefs. The constructor clears static
 * flags that another run may have left set. Open seeds a returning player's prefs only where a
 * test has not already set them, so a test stores its own values first and then calls Open. Drive
 * plays the car mini-game by reading lane positions and tagged objects every few frames.
 */
using System;
using System.Linq;
using Start;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>Jobs 2-8, 13 and 14: the house from the start, by typed input.</summary>
	public class House1Tests : Play
	{
		public House1Tests()
		{
			// Statics other runs in this process may have left set, and that gate the paths here.
			Soap.KOlkoBalonceta = 0; PlayGuitar.isOpen = false; Xylophone.IsOpenXyl = false; HeadTouch._cnt = 0;
			adsUnity.IMA_rewardVideo = false; global::Play.NeSwipe = false; EatFood.TutorijalKupio = false;
		}

		/// <summary>
		/// Sets only a missing key, so a value stored before Open wins: a test's eatValue of 98
		/// survives the default of 50.
		/// </summary>
		static void Pref(string key, int value) { if (!PlayerPrefs.HasKey(key)) PlayerPrefs.SetInt(key, value); }
		static void Pref(string key, float value) { if (!PlayerPrefs.HasKey(key)) PlayerPrefs.SetFloat(key, value); }

		/// <summary>Through the splash and the loading scene into the house; a returning player unless told otherwise.</summary>
		static void Open(bool returning = true)
		{
			// Without returning, nothing is seeded, so firstLaunch and the age stay absent unless
			// the test set them.
			if (returning)
			{
				Pref("firstLaunch", 1); Pref("ageKolko", 20); Pref("isAwake", 1); Pref("timeOnSave", Now());
				foreach (var k in new[] { "playValue", "eatValue", "wcValue", "sleepValue" }) Pref(k, 50f);
			}
			Host.Load(Host.SplashScene);
			Do("wait 13", "click Continue", "wait 1");
		}
		static float CameraX { get { return Camera.main.transform.position.x; } }
		static Animator Anim { get { return Managers.Player.anim; } }

		// ---- job 2 ----
		[Fact]
		public void FirstLaunchAsksTheAgeAndOkSavesItAndStartsTheIntro()
		{
			// Open(false) with no prefs makes this a first launch, so the age panel comes up.
			Open(false);
			Assert.True(Get("Age").activeInHierarchy);
			Assert.Equal("2010", Text("Year2"));
			Do("drag AgeScroll 1770,620 0.5");
			Assert.Equal("2007", Text("Year2"));
			Do("click AgeDown", "click AgeOK");
			Assert.Equal(9, PlayerPrefs.GetInt("ageKolko"));
			// The default of -1 tells a stored 0 apart from a missing key.
			Assert.Equal(0, PlayerPrefs.GetInt("ChildMode", -1));
			Assert.False(Get("Age").activeInHierarchy);
			Assert.Equal(1, Managers.Room.TutorijalKorak);
			Assert.Equal("Pocetno", Anim.state);
			// First launch meters: play 60 falling, hunger and sleep 0: the pet is sleepy and hungry.
			Assert.InRange(Managers.Player.play.value, 55f, 60f);
			Assert.Equal(0f, Managers.Player.eat.value);
			Assert.Equal(1, Anim.GetInteger("PospanEat"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void AReturningPlayerWithoutAnAgeGetsTheInterstitialAndChildModeFromYes()
		{
			// Only firstLaunch is set, so the player counts as returning but has no saved age.
			PlayerPrefs.SetInt("firstLaunch", 1);
			Open(false);
			Do("click AgeYes");
			Assert.Equal(1, PlayerPrefs.GetInt("ChildMode"));
			Assert.Equal(1, Managers.Room.Age1);
			Assert.True(Managers.Room.InterStitial.activeSelf);
			// Scene 1 is loaded again directly; while no age is saved the panel comes back, and
			// after AgeOK the next load no longer shows it.
			Host.Load(1); Do("wait 1");
			Assert.True(Get("Age").activeInHierarchy, "no age saved yet, the panel asks again");
			Do("click AgeOK");
			Host.Load(1); Do("wait 1");
			Assert.False(Get("Age").activeInHierarchy);
		}

		// ---- job 3 ----
		[Fact]
		public void MetersCatchUpTheTimeAwayThenFallAndDriveFaceAnimationsAndStains()
		{
			PlayerPrefs.SetInt("timeOnSave", Now(300));
			PlayerPrefs.SetFloat("playValue", 80); PlayerPrefs.SetFloat("eatValue", 80);
			PlayerPrefs.SetFloat("wcValue", 25); PlayerPrefs.SetFloat("sleepValue", 30);
			// Starting from 80, 300 s away leaves play at 80 - 300 / 6 = 30 and eat at 80 - 37.5 =
			// 42.5. wc would reach 25 - 30 and stops at 0, and sleep ends at 30 - 25 = 5. The
			// lower bounds leave room for the seconds that the splash and loading take.
			Open();
			var p = Managers.Player;
			Assert.InRange(p.play.value, 27.5f, 30f);   // 300 s at one point per 6 s
			Assert.InRange(p.eat.value, 40f, 42.5f);  // per 8 s
			Assert.Equal(0f, p.wc.value);            // per 10 s, no lower than 0
			Assert.InRange(p.sleep.value, 3.5f, 5f);   // per 12 s
			// With eat near 42 no Hungry flag is set, while wc at 0 and sleep near 5 set the WC
			// and Sleep parameters.
			Assert.Equal(0, Anim.GetInteger("Hungry"));
			Assert.Equal(1, Anim.GetInteger("WC"));
			Assert.Equal(1, Anim.GetInteger("Sleep"));
			Assert.Equal("SmajliRavan", Get<MenjaSmajli>("Smajli").Smajli.sprite.name);
			Do("wait 1");
			Assert.Equal(1f, Get<StrokaTekstura>("Stroka").Stroka.color.a);
			float play = p.play.value;
			Do("wait 12");
			// Twelve seconds at one point per 6 s take exactly 2 from play; the slider follows,
			// and the percent text is F0 followed by two spaces.
			Assert.Equal(play - 2, p.play.value);
			Assert.Equal(p.play.value, Get<Slider>("PlaySlider").value);
			Assert.Equal(p.play.value.ToString("F0") + "  ", Text("PlayPercent"));
			// Losing focus saves the meters and stamps timeOnSave with the current time, within 2
			// s.
			Do("focus off");
			Assert.Equal(p.eat.value, PlayerPrefs.GetFloat("eatValue"));
			Assert.InRange(PlayerPrefs.GetInt("timeOnSave"), Now() - 2, Now());
		}

		[Fact]
		public void TheWcStainLevelFallsOnePointASecondInTheWc()
		{
			PlayerPrefs.SetInt("StrokaLevel1", 100);
			Open();
			// From 100, eight seconds at one point a second give 92; the 90 to 94 range allows a
			// couple of seconds either way, and both stain scripts and the saved pref must agree.
			Do("click GoWC", "wait 8");
			Assert.InRange(Stroksi.StrokaLevel, 90, 94);
			Assert.InRange(Stroksi1.StrokaLevel, 90, 94);
			Assert.InRange(PlayerPrefs.GetInt("StrokaLevel1"), 90, 94);
		}

		[Fact]
		public void MetersCountTheTimeAwayAcrossTheMonthsEnd()
		{
			var last = DateTime.Now.AddMonths(-1);
			// The value is day of month times 86400 plus 23 hours for the last day of last month.
			// Eat and sleep start at Open's 50 and fall one point per 8 s and per 12 s, so both
			// reach 0 only if the gap across the month's end counts as at least 600 s.
			PlayerPrefs.SetInt("timeOnSave", DateTime.DaysInMonth(last.Year, last.Month) * 86400 + 23 * 3600);  // the last evening of last month
			Open();
			Assert.Equal(0f, Managers.Player.eat.value);
			Assert.Equal(0f, Managers.Player.sleep.value);
		}

		// ---- job 4 ----
		[Fact]
		public void DoorsCloudsAndButtonsShowOneRoomAndPlaceThePet()
		{
			Open();
			var r = Managers.Room;
			var rooms = new[] { r.livingRoom, r.Kitchen, r.WC, r.BathRoom, r.BedRoom, r.Presvlacenje1, r.Supermarket, r.SettingsSoba, r.MiniGamesSoba };
			foreach (var step in new[] {
				("tap vrata-wc", r.WC, r.CharacterWCPostion), ("tap vrata1", r.BedRoom, r.CharacterBedRoomPostion),
				("tap OblakHrana", r.Kitchen, r.CharacterKitchenPostion), ("tap OblakSpava", r.BedRoom, r.CharacterBedRoomPostion),
				("tap OblakWC", r.WC, r.CharacterWCPostion), ("tap MiniGamesIgracka", r.MiniGamesSoba, r.PausePosition),
				("click GoMiniGames", r.MiniGamesSoba, r.PausePosition), ("click GoSettings", r.SettingsSoba, r.PausePosition),
				("click GoSupermarket", r.Supermarket, r.PausePosition), ("click GoWC", r.WC, r.CharacterWCPostion),
				("click GoPresvlacenje", r.Presvlacenje1, r.CharacterLivingRoomPostion) })
			{
				// Each step starts from GoHome; exactly one of the nine rooms must then be active
				// and the pet must stand at that room's position.
				Do("click GoHome", step.Item1);
				Assert.Equal(new[] { step.Item2 }, rooms.Where(x => x.activeSelf));
				Assert.Equal(step.Item3, r.Character.transform.position);
			}
			// In the mini-games room kuca_2 leads to the kitchen, and CloseMiniGames leads back to
			// the living room.
			Do("click GoMiniGames", "tap kuca_2");
			Assert.True(r.Kitchen.activeSelf);
			Do("click GoMiniGames", "click CloseMiniGames");
			Assert.True(r.livingRoom.activeSelf);

			// A press on the door that becomes a drag leaves the room as it is.
			Do("press vrata-wc", "move 700,540", "move 400,540", "release 400,540");
			Assert.True(r.livingRoom.activeSelf);

			// A mini-game launched after the kitchen: back through the loading scene, the kitchen returns.
			Do("click GoKitchen", "click GoMiniGames", "click OpenKola", "wait 0.5", "key Escape", "wait 3");
			Assert.Equal(1, Application.loadedLevel);
			Assert.True(Managers.Room.Kitchen.activeSelf);
			Assert.False(Managers.Room.livingRoom.activeSelf);
			Assert.Equal(Managers.Room.CharacterKitchenPostion, Managers.Room.Character.transform.position);
			// Two more frames pass before the shadow and the living-room food are checked; in the
			// kitchen the food sits at (1000, 1000, 1000).
			Do("frames 2");
			Assert.False(Get("Senka").activeSelf, "no shadow in the kitchen");
			Assert.Equal(new Vector3(1000, 1000, 1000), Get("HranaDnevna").transform.position);
		}

		[Fact]
		public void TheMiniGamesToyNeedsASleepAboveTenElseItShowsThePotionHint()
		{
			// Sleep 5 is below the 10 the toy needs, so the living room stays and the hint shows
			// for about 2 s.
			PlayerPrefs.SetFloat("sleepValue", 5);
			Open();
			Do("tap MiniGamesIgracka");
			Assert.True(Managers.Room.livingRoom.activeSelf);
			Assert.True(Get("SleepPotionHint").activeSelf);
			Do("wait 2.1");
			Assert.False(Get("SleepPotionHint").activeSelf);
		}

		// ---- job 5 ----
		[Fact]
		public void DragsPanTheCamerasAndPanelsWhichGlideAndReturnWhenIdle()
		{
			Open();
			Do("drag 1500,540 500,540 0.5");
			float x = CameraX;
			Assert.True(x > 3, "the living room camera follows a drag to the left rightwards, was " + x);
			Do("frames 10");
			Assert.True(CameraX > x, "and glides on after release");
			Do("wait 7");
			// Seven idle seconds bring the camera back to within 0.1 of 0, approaching from below.
			Assert.InRange(CameraX, -0.1f, 0f);

			foreach (var (button, view) in new[] { ("GoBedRoom", "BedRoomView"), ("GoWC", "WCView"), ("GoPresvlacenje", "PresvlacenjeView"), ("GoSettings", "SettingsView"), ("GoSettings", "SettingsView2") })
			{
				// For each room the tap at the screen centre comes before a 1000 px leftward drag;
				// 20 frames later the view is left of -3, and after 8 s it is back at 0 to one
				// decimal.
				Do("click " + button, "tap 960,540", "drag 1500,540 500,540 0.5", "frames 20");
				Assert.True(Get(view).transform.position.x < -3, view + " follows the finger left");
				Do("wait 8");
				Assert.Equal(0f, Get(view).transform.position.x, 1);
			}

			Do("click GoSupermarket", "drag 500,540 1460,540 0.5");
			Assert.Equal(1f, Get("SupermarketView").transform.position.x, 2);  // half a screen, dragSpeed 2, on release
			Assert.True(Get("SupermarketView2").transform.position.x > 0.1f);
			Do("wait 4");
			Assert.Equal(0f, Get("SupermarketView").transform.position.x, 2);

			// A 400 px drag to the left moves the mini-games camera right; after 2 s it has
			// settled on the last page, with dot 4 active and the scroll at 1.
			Do("click GoMiniGames", "wait 0.5", "drag 1200,540 800,540 0.3", "frames 15");
			Assert.True(CameraX > 0.5f, "the mini-games camera moves against the finger");
			Do("wait 2");
			Assert.Equal(Get("Dot4").transform, Get("ActiveDot").transform.parent);
			Assert.Equal(1f, Get<ScrollRect>("MiniGamesPages").horizontalNormalizedPosition, 3);

			// The main panels slide by the sine of time; the top one stops near its peak.
			Do("wait 3");
			Assert.InRange(CameraX, 0f, 0.1f);
			float up = Get("MainUp").transform.position.y;
			Do("wait 2");
			// MainUp holds its y over the 2 s, while MainLeft is away from 540.
			Assert.Equal(up, Get("MainUp").transform.position.y);
			Assert.NotEqual(540f, Get("MainLeft").transform.position.y);
			Assert.Empty(Engine.Errors);
		}

		// ---- job 6 ----
		[Fact]
		public void TouchesPlayTheirAnimationsRaisePlayAndTheLocksFreeAgain()
		{
			Open();
			float play = Managers.Player.play.value;
			// A head tap plays UdaracGlava, adds one play point and sets MikControl.udarac.
			Do("tap Head");
			Assert.Equal("UdaracGlava", Anim.state);
			Assert.Equal(play + 1, Managers.Player.play.value);
			Assert.True(MikControl.udarac);
			// The third hit resets the glavaUdarac counter to 0; while canHit is set, the foot tap
			// leaves the head animation playing, and after 5 s both flags are clear.
			Do("tap Head", "tap Head");
			Assert.Equal(0, Anim.GetInteger("glavaUdarac"));
			Assert.True(Managers.Room.canHit, "the third hit locks the touches");
			Do("tap Foot");
			Assert.Equal("UdaracGlava", Anim.state);
			Do("wait 5");
			Assert.False(Managers.Room.canHit);
			Assert.False(MikControl.udarac);
			Do("tap Foot");
			Assert.Equal("UdaracNogaLeva", Anim.state);
			Do("tap FootR");
			Assert.Equal("UdaracNogaDesna", Anim.state);
			Do("tap Hand");
			Assert.Equal("2_2_brani_se", Anim.state);
			Do("wait 2.1");
			// 2.1 s after the hand tap, Grebe is active.
			Assert.True(Get("Grebe").activeSelf);
			Do("tap Belly");
			Assert.Equal("udarac stomak 2", Anim.state);
			Do("tap Belly");
			Assert.Equal("udarac stomak", Anim.state);
			play = Managers.Player.play.value;
			// Pressing the belly and moving starts stroking, giving glavno and Mazenje 2 while
			// held; after release Mazenje is 4 and play has risen.
			Do("press Belly", "move 1000,540");
			Assert.Equal("glavno", Anim.state);
			Assert.Equal(2, Anim.GetInteger("Mazenje"));
			Do("wait 1", "release");
			Assert.Equal(4, Anim.GetInteger("Mazenje"));
			Assert.True(Managers.Player.play.value > play);
			Do("drag Obraz 700,700 0.3");
			Assert.Equal("5_21_kad_se_udari_na_levo_N", Anim.state);

			// OpenPanel (the pet's own play message) and the level-up popup block, then free.
			Do("wait 5", "send Character Play", "tap Head");
			// A head tap sent right after the message does nothing; 5.1 s later a head tap plays
			// again.
			Assert.Equal("5_21_kad_se_udari_na_levo_N", Anim.state);
			Do("wait 5.1", "tap Head");
			Assert.Equal("UdaracGlava", Anim.state);
			// The level-up canvas, set active by hand, still blocks touches after 5 s until
			// LevelUpClose.
			Managers.Level.levelUpCanvas.SetActive(true);
			Do("wait 5", "tap Foot");
			Assert.Equal("UdaracGlava", Anim.state);
			Do("click LevelUpClose", "tap Foot");
			Assert.Equal("UdaracNogaLeva", Anim.state);
		}

		// ---- job 7 ----
		[Fact]
		public void FoodDraggedToTheMouthIsEatenAndTheInventorySaved()
		{
			PlayerPrefs.SetString("_items", "food-desserts-1-Cake*2*food-desserts-2-Cookies*1*");
			Open();
			Do("click GoKitchen");
			// Opening the kitchen shows the two cakes on the first plate and leaves the saved
			// string as it was.
			Assert.Equal("2", Text("PlateCount1"));
			Assert.Equal("food-desserts-1-Cake*2*food-desserts-2-Cookies*1*", PlayerPrefs.GetString("_items"));
			// The eye material's texture offset moves while food is carried to the mouth, and is
			// back at zero after eating.
			var eye = Get("OkoL").GetComponent<Renderer>().material;
			Do("press Plate1", "move Mouth");
			Assert.NotEqual(Vector2.zero, eye.mainTextureOffset);
			Do("release Mouth", "wait 2");
			Assert.Equal(Vector2.zero, eye.mainTextureOffset);
			Assert.Equal("Zvace", Anim.state);
			Assert.InRange(Managers.Player.eat.value, 59f, 61f);  // Restors 10: eleven one-point steps
			Assert.Equal(1, Managers.Level.xp);                    // eleven XP: level 2 at 10
			Assert.Equal("1", Text("PlateCount1"));
			// After eating, the plate returns to its place, its count drops to 1, and Cake*2
			// becomes Cake*1 in the saved string.
			Assert.Equal(new Vector3(-3, 0.5f, -2), Get("Plate1").transform.position);
			Assert.Equal("food-desserts-1-Cake*1*food-desserts-2-Cookies*1*", PlayerPrefs.GetString("_items"));
			// FoodRight brings the single cookie to plate 2; once it is eaten the plate's mesh is
			// hidden, and the level-up popup blocks the tap on the plate until it is closed.
			Do("click FoodRight", "drag Plate2 Mouth", "wait 1");
			Assert.False(Get("Plate2").GetComponent<MeshRenderer>().enabled);
			Do("tap Plate2");
			Assert.True(Managers.Room.Kitchen.activeSelf, "not while the level-up popup is open");
			Do("click LevelUpClose", "tap Plate2");
			Assert.True(Managers.Room.Supermarket.activeSelf, "an empty plate opens the supermarket");
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void AtNinetyFiveHungerThePetRefusesAndTheFoodGoesBack()
		{
			PlayerPrefs.SetFloat("eatValue", 98);
			PlayerPrefs.SetString("_items", "food-fruits-1-Apple*1*");
			Open();
			// At eat 98 the pet plays NeceDaJede and eats nothing; 6 s later eat has only fallen,
			// and the plate and the saved apple are back as before.
			Do("click GoKitchen", "drag Plate1 Mouth");
			Assert.Equal("NeceDaJede", Anim.state);
			Do("wait 6");
			Assert.True(Managers.Player.eat.value < 98);
			Assert.True(Get("Plate1").GetComponent<MeshRenderer>().enabled);
			Assert.Equal(new Vector3(-3, 0.5f, -2), Get("Plate1").transform.position);
			Assert.Equal("food-fruits-1-Apple*1*", PlayerPrefs.GetString("_items"));
		}

		[Fact]
		public void FoodGrabbedAgainWhileGlidingBackAndFoodFedMidwayCountOnce()
		{
			PlayerPrefs.SetString("_items", "food-desserts-1-Cake*3*");
			Open();
			// The first release at 1700,900 misses the mouth, so the plate glides back; it is
			// grabbed again 0.5 s later and fed, then fed once more. That turns 3 cakes into 1,
			// and eat rises from 50 to 72, less what has fallen meanwhile.
			Do("click GoKitchen", "press Plate1", "move 1700,900", "release", "wait 0.5");
			Do("press Plate1", "move Mouth", "release Mouth", "wait 0.5", "drag Plate1 Mouth 0.1", "wait 3");
			Assert.InRange(Managers.Player.eat.value, 70f, 72f);  // two cakes: 2 x 11 steps from 50
			Assert.Equal("food-desserts-1-Cake*1*", PlayerPrefs.GetString("_items"));
		}

		// ---- job 8 ----
		[Fact]
		public void ShelvesFillByCategoryAndBuyingMovesFoodToCartAndPlates()
		{
			Open();
			Do("click GoSupermarket", "click Kategorije", "click Kategorija1");
			Assert.False(Managers.Room.KujnaBiraj.activeSelf);
			Assert.Equal("Desserts", Text("FoodType"));
			Assert.Equal(new[] { "4", "5", "5", "8", "12" }, new[] { "1_1", "1_2", "1_3", "2_1", "3_3" }.Select(s => Text("ShelfPrice" + s)));
			Assert.Equal("+10%", Text("ShelfRestor1_2"));
			var shelf = Managers.FoodShelf;
			Assert.Equal("Diamant", shelf.Novcici[0].sprite.name);
			Assert.Equal("food-desserts-1-Cake21", shelf.foodShelf1[0].GetComponent<BuyFood>().food.ID);
			// From 50 coins and 20 diamonds, the 5-coin item and the 4-diamond Cake21 leave 45 and
			// 16; both go into _items and into the cart.
			Do("tap Shelf1Food2", "tap Shelf1Food1");
			Assert.Equal(45, PlayerPrefs.GetInt("coins"));
			Assert.Equal(16, PlayerPrefs.GetInt("Diamant"));
			Assert.Equal("food-desserts-1-Cake*1*food-desserts-1-Cake21*1*", PlayerPrefs.GetString("_items"));
			Assert.Equal(2, shelf.foodInCart.Count);
			// Leaving the supermarket empties the cart into the inventory, and the kitchen's
			// second plate shows the new item.
			Do("click SupermarketBack");
			Assert.True(Managers.Room.Kitchen.activeSelf);
			Assert.True(shelf.foodInCart.Count == 0);
			Assert.Equal(new[] { "food-desserts-1-Cake", "food-desserts-1-Cake21" }, Managers.Inventory.GetItemList().OrderBy(s => s));
			Assert.Equal("1", Text("PlateCount2"));
			Do("click GoSupermarket", "click ShelfNext");
			Assert.Equal("Fruits", Text("FoodType"));
			Assert.Equal("2", Text("ShelfPrice1_1"));
			// After 0.5 s in the potions category the first price slot is hidden; categories 5 and
			// 3 fill the slots with their own prices.
			Do("click Kategorije", "click Kategorija7", "wait 0.5");
			Assert.Equal("Potions", Text("FoodType"));
			Assert.False(Get("ShelfPrice1_1").activeSelf);
			Do("click Kategorije", "click Kategorija5");
			Assert.Equal(new[] { "6", "5", "8" }, new[] { "1_1", "1_2", "2_1" }.Select(s => Text("ShelfPrice" + s)));
			Do("click Kategorije", "click Kategorija3");
			Assert.Equal("5", Text("ShelfPrice1_1"));
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void ShortOfMoneyNothingIsBoughtAndDiamondFoodsOfferTheVideoOrTheShop()
		{
			// With 3 coins the coin item is not bought. When a reward video is available, the
			// diamond item opens the watch panel and names the food in BuyFood.KojaHrana. Without
			// a video, the coin shop opens in the living room and the one diamond is kept.
			PlayerPrefs.SetInt("coins", 3); PlayerPrefs.SetInt("Diamant", 1);
			Open();
			Do("click GoSupermarket", "click Kategorije", "click Kategorija2", "tap Shelf1Food2");
			Assert.Equal(3, Managers.Coin.value);
			Assert.Empty(Managers.Inventory.GetItemList());
			adsUnity.IMA_rewardVideo = true;
			Do("tap Shelf1Food1");
			Assert.True(Managers.Room.PanelHranaWatch.activeSelf);
			Assert.Equal("food-fruits-6-Strawberry3", BuyFood.KojaHrana);
			Do("click WatchVideoHrana");
			Assert.False(Managers.Room.PanelHranaWatch.activeSelf);
			adsUnity.IMA_rewardVideo = false;
			Do("tap Shelf1Food1");
			Assert.True(Managers.Room.livingRoom.activeSelf, "no video: the coin shop opens in the living room");
			Assert.True(Ui.OpenPanel);
			Assert.Equal(1, Managers.DiamantCoins.value);
		}

		// ---- job 13 ----
		[Fact]
		public void CareGivesXpTheLevelRisesWithThePopupItsCoinsAndNewItems()
		{
			// xp 9 is one head tap short of level 2: the tap raises the level, leaves 1 XP and
			// opens the popup, and coins go from 50 to 80.
			PlayerPrefs.SetInt("xp", 9);
			Open();
			// Below level 6 the Mecka object is at 0.8 scale.
			Assert.Equal(0.8f, Get("Mecka").transform.localScale.x, 3);
			Do("tap Head");
			Assert.Equal(2, Managers.Level.level);
			Assert.Equal(1, Managers.Level.xp);
			Assert.True(Managers.Level.levelUpCanvas.activeSelf);
			Assert.Equal(80, PlayerPrefs.GetInt("coins"));
			Assert.Equal("2", Text("Level"));
			Assert.True(Managers.Level.Garderoba > 0 && Managers.Level.WarderobeIcon.activeSelf, "level 2 wardrobe items are announced");
			Do("click LevelUpClose");
			Assert.False(Managers.Level.levelUpCanvas.activeSelf);
			Assert.False(Managers.Level.PoceoLevel);
			Assert.Equal(2, PlayerPrefs.GetInt("level"));
		}

		[Fact]
		public void FromLevelSixThePetIsBigAndThePandaPlaysItsBigAnimation()
		{
			// At level 6 the Mecka object has full scale instead of 0.8.
			PlayerPrefs.SetInt("level", 6);
			Open();
			Assert.Equal(Vector3.one, Get("Mecka").transform.localScale);
			Do("tap Panda");
			Assert.Equal("panda", Get<Animator>("Panda").state);
		}

		// ---- job 14 ----
		/// <summary>Steers the car to a coin or diamond in a lane clear of traffic, else out of the traffic's way.</summary>
		static void Drive(Func<bool> done)
		{
			var car = Get<CarControl>("MainManager");
			// At most 3000 rounds of 3 frames each, stopping as soon as done returns true.
			for (int i = 0; i < 3000 && !done(); i++)
			{
				float at = car.Pozicija[car.PozMain].x;
				// Only opponents, coins and diamonds above y = -3.2 are considered; lower ones are
				// ignored.
				var near = new[] { "protivnik", "novac", "diamant" }.SelectMany(GameObject.FindGameObjectsWithTag).Where(g => g.transform.position.y > -3.2f).ToList();
				// A lane is safe when no opponent at its x is below y = 3.
				var safe = car.Pozicija.Select(p => p.x).Where(x => !near.Any(g => g.tag == "protivnik" && g.transform.position.y < 3f && g.transform.position.x == x)).ToList();
				// The target is the first coin or diamond above y = -1.4 in a safe lane.
				var prize = near.FirstOrDefault(g => g.tag != "protivnik" && g.transform.position.y > -1.4f && safe.Contains(g.transform.position.x));
				// With no prize, the car stays if its lane is safe or no lane is; otherwise it
				// heads for the nearest safe lane, so at a blocked 0 with -1.5 and 3 safe it picks
				// -1.5.
				float to = prize != null ? prize.transform.position.x : safe.Contains(at) || safe.Count == 0 ? at : safe.OrderBy(x => Mathf.Abs(x - at)).First();
				// It moves one lane only when the neighbouring lane, 1.5 away towards the target,
				// is safe; otherwise it waits a round.
				if (to != at && safe.Contains(at + Mathf.Sign(to - at) * 1.5f)) Do(to < at ? "click Levo" : "click Desno");
				Do("frames 3");
			}
		}

		[Fact]
		public void MiniGameCoinsDiamondsAndPlayReachTheHouseOnce()
		{
			UnityEngine.Random.InitState(14); // the cars' traffic, coins and diamonds come the same way each run
			Open();
			Assert.Equal(50, Managers.Coin.value);
			Assert.Equal(20, Managers.DiamantCoins.value);
			Do("click GoMiniGames", "click OpenKola", "wait 1");
			// Driving stops once the game has counted at least one coin and one diamond.
			Drive(() => CarControl.CoinBroji > 0 && PlayerPrefs.GetInt("DiamantMini") > 0);
			// Expected house totals are fixed before leaving: 50 and 20 plus what the mini-game
			// counted.
			int coins = 50 + CarControl.CoinBroji, diamonds = 20 + PlayerPrefs.GetInt("DiamantMini");
			// Escape returns to the house through loading, where the coin total must match exactly
			// in the manager, the pref and the text, and the diamonds in their pref.
			Do("key Escape", "wait 3");
			Assert.Equal(coins, Managers.Coin.value);
			Assert.Equal(coins, PlayerPrefs.GetInt("coins"));
			Assert.Equal(coins.ToString(), Text("Coins"));
			Assert.True(coins > 50 && diamonds > 20);
			Assert.Equal(diamonds, PlayerPrefs.GetInt("Diamant"));

			float play = Managers.Player.play.value;
			// In the 3x3 puzzle each ball is dragged to its matching Z ball, and quitting from
			// pause adds 2 coins.
			Do("click GoMiniGames", "click OpenDrawLines", "wait 1", "click Play3x3", "frames 3");
			foreach (var c in new[] { "P", "C", "Z" }) Do("drag Loptica" + c + "(Clone) Loptica" + c + "Z(Clone) 0.6");
			Do("click PauseButton", "click PauseQuit", "wait 3");
			Assert.Equal(coins + 2, Managers.Coin.value);
			// Play rose in the mini-game: above where the time away alone leaves it, which is below where it was.
			Assert.True(Managers.Player.play.value > play);

			Do("click GoMiniGames", "click OpenSatici", "wait 1", "click Level1", "wait 0.5");
			var control = Get<LevelControl>("LevelControl");
			var target = control.GetComponentsInChildren<ClockControl>().First(c => c != control.currenClock).transform.position;
			// The loop waits up to 600 frames until the hand's up vector lies within about 2.6
			// degrees of the direction to the other clock, a dot product of at least 0.999.
			for (int i = 0; i < 600 && Vector3.Dot(control.currenClock.clockData.kim.transform.up, (target - control.currenClock.transform.position).normalized) < 0.999f; i++) Do("frames 1");
			// Tapping then and returning adds one more coin, for coins + 3 in all, while diamonds
			// stay as they were after the car game.
			Do("click Tap", "wait 2", "key Escape", "wait 3");
			Assert.Equal(coins + 3, Managers.Coin.value);
			Assert.Equal(diamonds, Managers.DiamantCoins.value);
		}
	}
}
