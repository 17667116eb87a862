/*
 * Loads the house scene through House and checks the shop, ads and watched-video rewards, sound
 * and microphone, settings links, toys, exercise, leave-game reminders, language texts and the
 * mini-games menu. House writes only the PlayerPrefs keys a test has not already set, so a test
 * can preset values before calling it. It also clears the recorded AndroidJavaObject calls and
 * resets static ad and sound flags so one test's state does not leak into the next. Many tests
 * turn Application.isEditor off to reach the paths that record Calls. Volume reads the mixer's
 * MasterVolume, expected at -80 with sound off and -3.9 with it on.
 */
using System.IO;
using System.Linq;
using Start;
using Stores;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The house, part 3: shop, ads, sound, settings, toys, reminders, texts, mini-games menu (jobs 15-22).</summary>
	public class House3Tests : Play
	{
		/// <summary>
		/// With firstLaunchDone false, firstLaunch stays unset; the shop, ads and mini-games tests
		/// use this to check what waits for the first launch.
		/// </summary>
		static void House(bool firstLaunchDone = true)
		{
			if (firstLaunchDone) PlayerPrefs.SetInt("firstLaunch", 1);
			PlayerPrefs.SetInt("ageKolko", 20);
			// The HasKey guards keep values a test wrote before calling House, such as the
			// timeOnSave the gym test sets.
			if (!PlayerPrefs.HasKey("sleepValue")) PlayerPrefs.SetFloat("sleepValue", 80f);
			if (!PlayerPrefs.HasKey("isAwake")) PlayerPrefs.SetInt("isAwake", 1);
			if (!PlayerPrefs.HasKey("timeOnSave")) PlayerPrefs.SetInt("timeOnSave", Now());
			// Clearing Calls first means later assertions see only the calls made during this load
			// and test.
			AndroidJavaObject.Calls.Clear();
			adsUnity.No_ads = 0;
			MicControlC.SoundSave = 0; MicControlC.IsSound = true;   // as a new run starts, whatever the last test muted
			Host.Load(1);
			Start.Host.Do("wait 1");
		}
		/// <summary>
		/// GetFloat writes the mixer value into v through its out parameter, and that value is
		/// returned.
		/// </summary>
		static float Volume() { float v; Managers.Room.mixer.GetFloat("MasterVolume", out v); return v; }

		[Fact]
		public void ShopOpensHidesThePetsCollidersAsksTheStoreUnpaidAndClosesBack()
		{
			House();
			Do("click ShopButton");
			Assert.True(Get("ShopPanelMain").activeInHierarchy);
			Assert.True(Ui.OpenPanel);
			Assert.False(Managers.Room.headCollider.activeSelf);
			// The store is unpaid here, so none of the three buttons changes the starting 50
			// coins, no_ads stays 0 and PareKupio stays hidden.
			Do("click Buy1000", "click Buy5000d", "click No_Ads");
			Assert.Equal(50, Managers.Coin.value);
			Assert.Equal(0, PlayerPrefs.GetInt("no_ads"));
			Assert.False(Managers.Room.PareKupio.activeSelf);
			// Closing the shop brings back the head collider that the open shop had hidden.
			Do("click CloseShop");
			Assert.False(Get("ShopPanelMain").activeInHierarchy);
			Assert.True(Managers.Room.headCollider.activeSelf && Managers.Room.livingRoom.activeSelf);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void ShopNeedsTheFirstLaunchAndShowsLocalPricesOffTheEditor()
		{
			// Without firstLaunch the shop button opens nothing. Once firstLaunch is set and
			// isEditor is off, the price texts show the store's local price strings.
			House(firstLaunchDone: false);
			Do("click ShopButton");
			Assert.False(Get("ShopPanelMain").activeInHierarchy);
			PlayerPrefs.SetInt("firstLaunch", 1);
			Application.isEditor = false;
			Do("click ShopButton");
			Assert.Equal("$0.99", Text("Price1"));
			Assert.Equal("$2.99", Text("Price5"));
			Assert.Equal("$9.99", Text("Price11"));
		}

		[Fact]
		public void PaidStorePaysAsTheButtonsSayShowsTheNoticeAndRemovesAds()
		{
			House();
			// PayForTest is switched off again in finally, and No_ads is reset there too, so a
			// failed assertion cannot leave later tests with a paying store or ads removed.
			Store.PayForTest(true);
			try
			{
				// Buy1000 adds 1000 to the starting 50, shows PareKupio with the amount and closes
				// the shop panel.
				Do("click ShopButton", "click Buy1000");
				Assert.Equal(1050, Managers.Coin.value);
				Assert.True(Managers.Room.PareKupio.activeSelf);
				Assert.Equal("1000", Text("PareKupioText"));
				Assert.False(Get("ShopPanelMain").activeInHierarchy);
				// Buy10000d adds 10000 diamonds to the starting 20.
				Do("click ClosePareKupio", "click ShopButton", "click Buy10000d");
				Assert.Equal(20 + 10000, Managers.DiamantCoins.value);
				Application.isEditor = false;
				// After No_Ads with isEditor off, ShowBanner records only HideBanner().
				Do("click ClosePareKupio", "click ShopButton", "click No_Ads");
				Assert.Equal(1, PlayerPrefs.GetInt("no_ads"));
				AndroidJavaObject.Calls.Clear();
				adsUnity.ShowBanner();
				Assert.Equal(new[] { "HideBanner()" }, AndroidJavaObject.Calls);
			}
			finally { Store.PayForTest(false); adsUnity.No_ads = 0; }
		}

		[Fact]
		public void IapSynolinPaysEachKnownProductAndNothingForAnUnknownOne()
		{
			House();
			// IAPsynolin is looked up by name in ShopItem's assembly, and its BuyItems is invoked
			// as a static method with a null target. Each ShopItem carries only a product id.
			var buy = typeof(ShopItem).Assembly.GetType("IAPsynolin").GetMethod("BuyItems");
			foreach (var id in new[] { "1g1.banana.coins1", "1g1.banana.diamonds3", "1g1.banana.energy1", "1g1.banana.kiksi2", "1g1.banana.unknown" })
				buy.Invoke(null, new object[] { new ShopItem { _prodId = id } });
			// The totals are coins 50 + 15000 and diamonds 20 + 50; BrojkixesaUKasici is 30 and
			// play is at least 30. The unknown id must add nothing on top of these.
			Assert.Equal(50 + 15000, Managers.Coin.value);
			Assert.Equal(20 + 50, Managers.DiamantCoins.value);
			Assert.Equal(30, Managers.Room.BrojkixesaUKasici);
			Assert.True(Managers.Player.play.value >= 30);
		}

		[Fact]
		public void AdsReachTheActivityAndAWatchedGiftVideoPaysTheReward()
		{
			House();
			// With isEditor off, ShowInterstitial is recorded as Eclipse_Reklame with its tag.
			// ReklamaIcons then shows the in-room InterStitial, which is still gone some time
			// after ZatvoriReklamu.
			Application.isEditor = false;
			adsUnity.ShowInterstitial("KsilofonOpenLok");
			Do("click ReklamaIcons");
			Assert.True(Managers.Room.InterStitial.activeSelf);
			Do("click ZatvoriReklamu", "wait 15");
			Assert.False(Managers.Room.InterStitial.activeSelf);
			foreach (var call in new[] { "Eclipse_Reklame(KsilofonOpenLok)", "HideBanner()", "ShowBanner()", "ImaLiVideoReward()" }) Assert.Contains(call, AndroidJavaObject.Calls);
			Assert.False(Managers.Room.Gift.activeSelf);
			// A reward-video status of 1 sets IMA_rewardVideo and shows both Gift objects.
			Do("send Ads IzAS_statusRewardVideo 1");
			Assert.True(adsUnity.IMA_rewardVideo && Managers.Room.Gift.activeSelf && Managers.Room.Gift2.activeSelf);
			// The Otvori message to LivingChest shows GiftPopup and drops the mixer to -80.
			Do("send LivingChest Otvori");
			Assert.True(Get("GiftPopup").activeInHierarchy);
			Assert.Equal(-80f, Volume());
			Do("click GiftVideo");
			Assert.Contains("ShowRewardVide0(MainScena)", AndroidJavaObject.Calls);
			Assert.False(Get("GiftPopup").activeInHierarchy);
			Assert.True(Managers.Room.livingRoom.activeSelf);
			// The MainScena reply pays 10 coins, 50 to 60, and saves them to the coins pref at
			// once. OdgledaoVideoOK returns the pet to CharacterLivingRoomPostion and the volume
			// to -3.9.
			Do("send Ads IzAS_OdgledaoVideo MainScena");
			Assert.True(Managers.Room.OdgledaoVideoPanel.activeSelf);
			Assert.False(Managers.Room.Gift.activeSelf);
			Assert.Equal(60, Managers.Coin.value);
			Assert.Equal(60, PlayerPrefs.GetInt("coins"));
			Do("click OdgledaoVideoOK");
			Assert.False(Managers.Room.OdgledaoVideoPanel.activeSelf);
			Assert.Equal(Managers.Room.CharacterLivingRoomPostion, Managers.Room.Character.transform.position);
			Assert.Equal(-3.9f, Volume());
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void AdsOnlyLogInTheEditorAndTheInterstitialWaitsForTheFirstLaunch()
		{
			// No call may be recorded: the first interstitial meets the missing firstLaunch, and
			// the later calls run with isEditor true.
			House(firstLaunchDone: false);
			Application.isEditor = false;
			adsUnity.ShowInterstitial("x");
			Application.isEditor = true;
			PlayerPrefs.SetInt("firstLaunch", 1);
			adsUnity.ShowInterstitial("x"); adsUnity.ShowBanner(); adsUnity.ShowRewardVide0("x");
			Do("wait 15");
			Assert.Empty(AndroidJavaObject.Calls);
		}

		/// <summary>
		/// Receiver for the DupliCoinsDrawLines key: each Odgledano message adds one to the static
		/// Count, which the test resets before use.
		/// </summary>
		public class Receiver : MonoBehaviour { public static int Count; void Odgledano() { Count++; } }

		[Fact]
		public void EachWatchedVideoKeyReachesItsReceiver()
		{
			House();
			// The zaSpavanje key opens the sleep-potion panel and drops the mixer to -80.
			Do("send Ads IzAS_OdgledaoVideo zaSpavanje", "frames 2");
			Assert.True(Managers.Room.odgledaoNapitakSpavanje.activeSelf);
			Assert.Equal(-80f, Volume());

			// KojaHrana names the food that the HranaDiamanti reply hands over; the first food
			// container must show that texture after the reply.
			BuyFood.KojaHrana = "food-desserts-1-Cake";
			Managers.Room.PanelHranaWatch.SetActive(true);
			Do("click HranaWatchVideo");
			Assert.False(Managers.Room.PanelHranaWatch.activeSelf);
			Do("send Ads IzAS_OdgledaoVideo HranaDiamanti");
			Assert.True(Managers.Room.PanelThanks.activeSelf && Managers.Room.Kitchen.activeSelf);
			Assert.Equal("food-desserts-1-Cake", Managers.Inventory.foodContainers[0].container.GetComponent<Renderer>().material.mainTexture.name);
			Do("click HvalaOK");
			Assert.False(Managers.Room.PanelThanks.activeSelf);
			Assert.Equal(Managers.Room.CharacterKitchenPostion, Managers.Room.Character.transform.position);
			Assert.Equal("Idle", Managers.Player.anim.state);

			// An InstantiateItems with one unbought item is set as the last used list, so the
			// Kupljeno reply must mark that item Bought and save its id as 1.
			var items = Build.Hidden("Items").AddComponent<InstantiateItems>();
			items._items = new System.Collections.Generic.List<Item> { new Item("hat7", "Hat", 1, 10, false, false) };
			Managers.Arrangement._lastInstanciateItemsUsed = items;
			Do("send Ads IzAS_OdgledaoVideo Kupljeno");
			Assert.Equal(1, PlayerPrefs.GetInt("hat7"));
			Assert.True(items._items[0].Bought);

			// The Receiver sits on a ManagerDriveLine object, and Count must be exactly 1, so the
			// reply is delivered once.
			Receiver.Count = 0;
			Build.Obj("ManagerDriveLine").AddComponent<Receiver>();
			Do("send Ads IzAS_OdgledaoVideo DupliCoinsDrawLines");
			Assert.Equal(1, Receiver.Count);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void BedroomGiftOpensOnATapAndClosesBackToTheBedroom()
		{
			House();
			// With a reward video available, tapping Chest1 in the bedroom opens Gift2Popup and
			// parks the pet at PausePosition; Gift2No returns it to CharacterBedRoomPostion.
			Do("send GameManagers goToBedRoom", "send Ads IzAS_statusRewardVideo 1", "tap Chest1");
			Assert.True(Get("Gift2Popup").activeInHierarchy);
			Assert.Equal(Managers.Room.PausePosition, Managers.Room.Character.transform.position);
			Do("click Gift2No");
			Assert.False(Get("Gift2Popup").activeInHierarchy);
			Assert.Equal(Managers.Room.CharacterBedRoomPostion, Managers.Room.Character.transform.position);
		}

		[Fact]
		public void BedroomGiftVideoEndsBackInTheBedroom()
		{
			House();
			// After a bedroom gift video, OdgledaoVideoOK must leave the bedroom active and the
			// living room hidden.
			Do("click GoBedRoom", "send Ads IzAS_statusRewardVideo 1", "tap Chest1", "click Gift2Video");
			Do("send Ads IzAS_OdgledaoVideo MainScena", "click OdgledaoVideoOK");
			Assert.True(Managers.Room.BedRoom.activeSelf && !Managers.Room.livingRoom.activeSelf);
			Assert.Equal(Managers.Room.CharacterBedRoomPostion, Managers.Room.Character.transform.position);
		}

		[Fact]
		public void SoundToggleSwitchesTheMixerSavesAndTalkBackRecordsAndPlaysBack()
		{
			House();
			// Each Volume click flips the mixer and saves Sound1: 2 with -80 when off, 1 with -3.9
			// when on.
			Do("click Volume");
			Assert.Equal(-80f, Volume());
			Assert.Equal(2f, PlayerPrefs.GetFloat("Sound1"));
			Assert.False(MicControlC.IsSound);
			Do("click Volume");
			Assert.Equal(-3.9f, Volume());
			Assert.Equal(1f, PlayerPrefs.GetFloat("Sound1"));

			// The pet is forced awake before Mic. The Volume object's AudioSource last plays
			// Microphone once recording has stopped.
			Managers.Player.isAwake = true;
			var pet = Managers.Player.anim;
			var mic = Get<AudioSource>("Volume");
			Do("click Mic");
			Assert.Contains("25_slusa", pet.played);
			Assert.True(Microphone.IsRecording("Built-in Microphone"));
			Do("wait 4.1");
			Assert.False(Microphone.IsRecording("Built-in Microphone"));
			Assert.Equal("Microphone", mic.played.Last());
			// The expected talk animation depends on the sleep meter: above 20 it is prica,
			// otherwise pospano prica pocetna.
			Assert.Equal(Managers.Player.sleep.value > 20f ? "prica" : "pospano prica pocetna", pet.state);
		}

		[Fact]
		public void SavedMuteIsRestoredAtStartAndTheClickSoundsPlay()
		{
			// Sound1 is written as 2 before the load, so the start-up restore must turn the Volume
			// toggle on and the mixer to -80.
			PlayerPrefs.SetFloat("Sound1", 2f);
			House();
			Assert.True(Get<Toggle>("Volume").isOn);
			Assert.Equal(-80f, Volume());

			// Playing Pocetno must make the character's AudioSource play hii. The following steps
			// each check the last clip of one source.
			Managers.Player.anim.Play("Pocetno");
			Assert.Equal("hii", Managers.Room.Character.GetComponent<AudioSource>().played.Last());
			Do("send Zvezdica ZvezdicaSound", "send InterStitial ZaKlike", "click ShopButton", "click Buy1000", "click CloseShop", "click GoMiniGames", "click OpenCircle");
			Assert.NotEmpty(Get<AudioSource>("Zvezdica").played);
			Assert.Equal("interstitialSong", Get<AudioSource>("InterStitial").played.Last());
			Assert.Equal("click", Get<AudioSource>("Icons").played.Last());
			Assert.Equal("confirm", Get<AudioSource>("UISound").played.Last());
			Assert.Equal("miniClick", Get<AudioSource>("MiniGamesSoba").played.Last());
		}

		[Fact]
		public void MutedSoundStaysMutedWhenAnInterstitialCloses()
		{
			// With sound saved as off, an interstitial opening and closing must leave the mixer at
			// -80.
			PlayerPrefs.SetFloat("Sound1", 2f);
			House();
			Do("send Volume paliInterstitial", "wait 1.1", "send Volume GasiInterstitial", "wait 1.1");
			Assert.Equal(-80f, Volume());
		}

		[Fact]
		public void SettingsRoomOpensItsLinksAndClosesBackToTheLivingRoom()
		{
			House();
			// Settings replaces the living room. Each link button adds its URL to OpenedUrls in
			// order, two buttons give the same target, and the room's source plays settingsClick.
			Do("click SettingsButton");
			Assert.True(Managers.Room.SettingsSoba.activeSelf);
			Assert.False(Managers.Room.livingRoom.activeSelf);
			Do("click OpenWebsite", "click Privacy", "click Izzy", "click IzzyOpen", "click Lily2");
			Assert.Equal(new[] { "http://www.studio.example", "https://privacy.studio.example/", "market://details?id=com.izzy.talking.game",
				"market://details?id=com.izzy.talking.game", "market://details?id=com.lily2.tallking.game" }, Application.OpenedUrls);
			Assert.Equal("settingsClick", Get<AudioSource>("SettingsSoba").played.Last());
			Do("click QuitSettings");
			Assert.False(Managers.Room.SettingsSoba.activeSelf);
			Assert.True(Managers.Room.livingRoom.activeSelf);
		}

		[Fact]
		public void ToysPlayTheirShowsAndSounds()
		{
			House();
			var pet = Managers.Player.anim;
			// Guitar hides itself, shows Zavesa and sets PlayGuitar.isOpen. The Zavesa and Gitara
			// animations follow, and after the show the guitar returns with the pet in 1_Idle.
			Do("click Guitar");
			Assert.True(PlayGuitar.isOpen && Get("Zavesa").activeSelf);
			Assert.False(Get("Guitar").activeSelf);
			Do("wait 2.1");
			Assert.Equal("Zavesa", Get<Animator>("Zavesa").state);
			Assert.Equal("Gitara", pet.state);
			Do("wait 14.5");
			Assert.False(PlayGuitar.isOpen);
			Assert.True(Get("Guitar").activeSelf && !Get("Zavesa").activeSelf);
			Assert.Equal("1_Idle", pet.state);

			// The Xylophone panel hides Volume. Each key click plays its note name on the panel's
			// source and leaves the pet in a hit animation; KsilBack brings Volume back.
			Do("click Xylophone", "wait 0.6");
			Assert.True(Get("KsilofonPanel").activeSelf && !Get("Volume").activeSelf);
			Do("click C5", "click D5");
			Assert.Equal("ksilofon udarac1", pet.state);
			Assert.Equal(new[] { "C5", "D5" }, Get<AudioSource>("KsilofonPanel").played);
			Do("click KsilBack");
			Assert.False(Get("KsilofonPanel").activeSelf);
			Assert.True(Get("Volume").activeInHierarchy);

			// The panda plays pandamala until the level is raised to 5, then panda.
			Managers.Player.isAwake = true;
			Do("tap Tv", "tap Stolica", "tap Panda", "tap MopsProzor");
			Assert.Equal("tvShow", Get<AudioSource>("Tv").played.Last());
			Assert.Equal("chair", Get<AudioSource>("Stolica").played.Last());
			Assert.Equal("pandamala", Get<Animator>("Panda").state);
			Assert.True(Managers.Room.Mops.activeSelf);
			Do("wait 1");
			Assert.Equal("sp mops iddle", pet.state);
			Assert.Equal("animacija", Get<Animator>("MopsProzor").state);
			Managers.Level.level = 5;
			Do("tap Panda");
			Assert.Equal("panda", Get<Animator>("Panda").state);

			// Spinner raises Ubrzaj.mnozilac from 3.5 to 7 over the next steps while Clock turns
			// and Oblaci scrolls; Oblak's Rigidbody velocity stays zero.
			float clock = Get("Clock").transform.eulerAngles.z;
			Do("click Spinner", "wait 2");
			Assert.Equal(3.5f, Ubrzaj.mnozilac, 2);
			Do("wait 4");
			Assert.Equal(7f, Ubrzaj.mnozilac, 2);
			Assert.NotEqual(clock, Get("Clock").transform.eulerAngles.z);
			Assert.NotEqual(0f, Get<RawImage>("Oblaci").uvRect.y);
			Assert.Equal(Vector3.zero, Get<Rigidbody>("Oblak").velocity);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void GymRunGivesXpAndComesBackWhileATiredPetGetsThePotionHint()
		{
			// timeOnSave and playValue are written before House, so its HasKey guard keeps the
			// save time and playValue stays 50.
			PlayerPrefs.SetInt("timeOnSave", Now());
			PlayerPrefs.SetFloat("playValue", 50f);
			House();
			Managers.Player.sleep.value = 80; Managers.Player.eat.value = 80;
			var cam = Camera.main.transform.position;
			var pet = Managers.Room.Character.transform.position;
			int xp = Managers.Level.xp;
			float play = Managers.Player.play.value;
			// TrakaIcon moves the pet to (3, -1, 0), moves the camera and raises play. Sleep drops
			// from 80 to between 49 and 50 at once.
			Do("click TrakaIcon");
			Assert.Equal(new Vector3(3f, -1f, 0f), Managers.Room.Character.transform.position);
			Assert.NotEqual(cam, Camera.main.transform.position);
			Assert.Equal("traka", Managers.Player.anim.state);
			Assert.True(Managers.Player.play.value > play);
			Assert.InRange(Managers.Player.sleep.value, 49f, 50f);
			// After the run the pet returns exactly and the camera to within 0.1. Both icons show
			// again, and xp rose or a level was gained.
			Do("wait 5.1");
			Assert.Equal(pet, Managers.Room.Character.transform.position);
			Assert.InRange((cam - Camera.main.transform.position).magnitude, 0f, 0.1f);
			Assert.True(Get("TrakaIcon").activeSelf && Get("TegIcon").activeSelf);
			Assert.True(Managers.Level.xp > xp || Managers.Level.level > 1);

			// At sleep 20, TegIcon shows PotionHint instead, and the hint hides again after the
			// next step.
			Managers.Player.sleep.value = 20;
			Do("click TegIcon");
			Assert.True(Get("PotionHint").activeSelf);
			Do("wait 2.1");
			Assert.False(Get("PotionHint").activeSelf);
		}

		[Fact]
		public void HeldEscapeQuitsTheXylophoneOnce()
		{
			House();
			Do("click Xylophone", "wait 0.6");
			// Escape is held for 20 frames. The xylophone must close with exactly one ksilofon
			// odlazi, so a held key does not start the exit again.
			Input.SetKey(KeyCode.Escape, true);
			Do("frames 20");
			Input.SetKey(KeyCode.Escape, false);
			Do("wait 0.5");
			Assert.False(Xylophone.IsOpenXyl);
			Assert.Single(Managers.Player.anim.played.Where(s => s == "ksilofon odlazi"));
		}

		[Fact]
		public void LeavingTheGameSendsOneReminderForTheFirstNeedToRunOutPastTheThreshold()
		{
			PlayerPrefs.SetFloat("eatValue", 1f);   // 8 s: within the threshold
			PlayerPrefs.SetFloat("playValue", 50f);
			PlayerPrefs.SetFloat("wcValue", 60f);
			House();
			// These steps leave the game, and exactly one SandNotification call must be recorded.
			Do("device on", "focus off");
			var call = Assert.Single(AndroidJavaObject.Calls, c => c.StartsWith("SandNotification("));
			// Substring(17) skips "SandNotification(", which is 17 characters. The rest splits at
			// the first '-' into the delay and the message, so "294-text" gives 294 and "text".
			var sent = call.Substring(17).TrimEnd(')').Split(new[] { '-' }, 2);
			Assert.InRange(long.Parse(sent[0]), 285, 300);   // play: about 49 points, one each 6 s
			// The message must be one of the database's play notification texts, so the play meter
			// is the one reported.
			Assert.Contains(sent[1], Managers.Database.GetStringValue("notification", "play"));
		}

		[Fact]
		public void TextsComeFromTheLanguageData()
		{
			House();
			// GetText returns the key unchanged when the loaded language has no entry for it.
			TextManager.LoadLanguage("local_en");
			Assert.Equal("Desserts", TextManager.GetText("DESSERTS"));
			Assert.Equal("NO SUCH WORD", TextManager.GetText("NO SUCH WORD"));
			// SetLanguage with local_en leaves text0 empty. The same file copied to Data as
			// local_xx and loaded from there fills text0, text2 and helpText. Resources.Folder is
			// restored in finally for later tests.
			Do("send Texts SetLanguage local_en");
			Assert.Equal("", Text("text0"));
			string folder = Resources.Folder;
			File.Copy(Path.Combine(folder, "local_en.xml"), Path.Combine(Data, "local_xx.xml"));
			Resources.Folder = Data;
			try { Do("send Texts SetLanguage local_xx"); }
			finally { Resources.Folder = folder; }
			Assert.Equal("Continue", Text("text0"));
			Assert.Equal("Yes", Get<TextManager1>("Texts").text2[2].text);
			Assert.Equal("Help", TextManager1.helpText);
		}

		[Fact]
		public void MiniGameButtonSavesTheStateAndTheRoomThenLoadsItsScene()
		{
			// firstLaunch starts unset, and the bedroom switch sequence must leave it saved as 1
			// by the time the mini-game loads.
			House(firstLaunchDone: false);
			MicControlC.IsSound = true;
			Do("click GoBedRoom", "click Prekidac", "wait 3", "click Prekidac");   // a first launch sleeps before the mini-games
			Managers.Player.eat.value = 42f;
			// Right after OpenKola the loaded level is still 1; only after the next step does it
			// become 8. By then firstLaunch, eatValue near 42 and lastRoom BedRoom are saved, and
			// the mixer is at -3.9.
			Do("click GoMiniGames", "click OpenKola");
			Assert.Equal(1, Application.loadedLevel);
			Do("wait 0.4");
			Assert.Equal(8, Application.loadedLevel);
			Assert.Equal(1, PlayerPrefs.GetInt("firstLaunch"));
			Assert.InRange(PlayerPrefs.GetFloat("eatValue"), 41.5f, 42f);
			Assert.Equal("BedRoom", PlayerPrefs.GetString("lastRoom"));
			Assert.Equal(-3.9f, Volume());
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void MiniGamesMuteWhenTheSoundIsOffAndTheListsLoadTheirScenes()
		{
			House();
			// With IsSound false, opening a mini-game drops the mixer to -80 before its scene
			// loads.
			MicControlC.IsSound = false;
			Do("click GoMiniGames", "click OpenX_Ox");
			Assert.Equal(-80f, Volume());
			Do("wait 0.4");
			Assert.Equal(10, Application.loadedLevel);
			// House is called again before each further button, so each check starts from a
			// freshly loaded house.
			House();
			Do("click GoMiniGames", "click OpenTapAndJump", "frames 1");
			Assert.Equal(3, Application.loadedLevel);
			House();
			Do("click GoMiniGames", "click LoadTest", "frames 1");
			Assert.Equal(9, Application.loadedLevel);
		}
	}
}
