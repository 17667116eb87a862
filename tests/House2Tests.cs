/*
 * Drives a loaded house scene through scripted input steps and checks bathroom washing, toilet
 * stains, bedroom sleep by lamp or potion, wardrobe purchases and kitchen furniture arrangement.
 * Every test first calls Home, which writes the PlayerPrefs of a returning player, resets static
 * fields an earlier test could have changed, and calls Host.Load. The assertions then read state
 * through Managers, PlayerPrefs and named scene objects. The wardrobe test runs Host.Setup and
 * Home a second time to check that purchases and the worn choice come back on the next run.
 */
using System.Reflection;
using Start;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>Jobs 9-12: bathroom and WC, bedroom and sleep, wardrobe, room arrangement.</summary>
	public class House2Tests : Play
	{
		/// <summary>A returning player's house, as the loading scene opens it, with an awake pet.</summary>
		static void Home(int coins = 100, int level = 10, float wc = 50, float sleep = 30, int diamonds = 20)
		{
			// These keys are written before Host.Load so that the load reads them. The parameters
			// set coins, level, diamonds and the wc and sleep meters, while eat and play stay
			// fixed at 60.
			PlayerPrefs.SetInt("firstLaunch", 1);
			PlayerPrefs.SetInt("isAwake", 1);
			PlayerPrefs.SetInt("coins", coins);
			PlayerPrefs.SetInt("Diamant", diamonds);
			PlayerPrefs.SetInt("level", level);
			PlayerPrefs.SetFloat("wcValue", wc);
			PlayerPrefs.SetFloat("sleepValue", sleep);
			PlayerPrefs.SetFloat("eatValue", 60);
			PlayerPrefs.SetFloat("playValue", 60);
			PlayerPrefs.SetInt("timeOnSave", Now());
			// Static fields outlive a single test in the same process, so the bubble count, the
			// arrangement flag and the reward-video flag are reset here; otherwise one test's
			// bubbles or video status would carry into the next.
			Soap.KOlkoBalonceta = 0;
			ArrangementManager.skidaPare = true;
			adsUnity.IMA_rewardVideo = false;
			adsUnity.Instance = null;   // the last run's Ads object is gone with its scene
			Loading.isFocus1 = true;
			Host.Load(1);
			Do("wait 1");
		}
		/// <summary>
		/// The getter is evaluated on each access, so after a reload it refers to the SleepManager
		/// of the current scene's player.
		/// </summary>
		static SleepManager Sleep { get { return Managers.Player.sleep; } }

		[Fact]
		public void SoapBubblesThePetAndTheShowerWashesBubblesAndDirtAwayForThreeCoins()
		{
			// Starting at 100 coins makes the shower's reward show as exactly 103 at the end.
			Home(coins: 100);
			Do("send GameManagers goToWC", "drag TusZavesa Character", "drag Sapun Character");
			// Dragging the curtain onto the pet moves it to x = -2.64, compared to two decimal
			// places.
			Assert.Equal(-2.64f, Get("TusZavesa").transform.position.x, 2);
			Assert.True(Soap.KOlkoBalonceta > 3);
			Assert.Contains("SapunjaSe", Managers.Player.anim.played);
			Assert.True(Get("Tus").activeInHierarchy);
			Assert.True(Get("Balonce1").GetComponent<MeshRenderer>().enabled);
			// The wc meter is captured after soaping, so the later check shows that the shower
			// itself raised it.
			float wc = Managers.Player.wc.value;

			// Holding Tus over the moving pet removes every sope-sphere bubble, the four Fleka
			// stains and Sapunica1. Coins go from 100 to 103, the three-coin reward, and
			// KOlkoBalonceta drops back to 0.
			Do("press Tus", "move Character", "frames 40", "release", "wait 2");
			Assert.Empty(GameObject.FindGameObjectsWithTag("sope-sphere"));
			foreach (var spot in new[] { "Fleka", "Fleka1", "Fleka2", "Fleka3" })
				Assert.False(Get(spot).GetComponent<MeshRenderer>().enabled, spot);
			Assert.False(Get("Sapunica1").activeSelf);
			Assert.True(Managers.Player.wc.value > wc);
			Assert.Equal(103, Managers.Coin.value);
			Assert.Equal(0, Soap.KOlkoBalonceta);
			Assert.Equal("kupanjac", Managers.Player.anim.state);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void ShampooMakesAtMostTenBubblesUntilTheShowerWashesThemAway()
		{
			Home();
			// The long Sampon rub still ends at the cap, so the limit, not the length of the rub,
			// sets the count.
			Do("send GameManagers goToWC", "drag Sapun Character", "press Sampon", "move Character", "frames 120", "release", "wait 2");
			Assert.Equal(6 + 10, GameObject.FindGameObjectsWithTag("sope-sphere").Length);   // the six on the pet and ten new
			Do("press Tus", "move Character", "frames 40", "release", "wait 2");
			Assert.Empty(GameObject.FindGameObjectsWithTag("sope-sphere"));
			// A new rub after the shower makes bubbles again, so the limit resets once the bubbles
			// are washed away.
			Do("press Sampon", "move Character", "frames 30", "release");
			Assert.NotEmpty(GameObject.FindGameObjectsWithTag("sope-sphere"));
		}

		[Fact]
		public void StainsFollowTheWcMeterAndTheFlushEndsNumberTwo()
		{
			Home(wc: 90);
			// At wc 90 the Mrlje stain colour is fully transparent and the animator's WC integer
			// is 0.
			Do("send GameManagers goToWC", "frames 20");
			var stroka = Get<StrokaTekstura1>("Mrlje").Stroka;
			Assert.Equal(0f, stroka.color.a);
			Assert.Equal(0, Managers.Player.anim.GetInteger("WC"));
			// Dropping the meter to 5 makes the stain alpha 1 and WC 1 within two frames, so the
			// stains follow the meter during play and not only at load.
			Managers.Player.wc.value = 5;
			Do("frames 2");
			Assert.Equal(1f, stroka.color.a);
			Assert.Equal(1, Managers.Player.anim.GetInteger("WC"));

			Do("drag Sapun Character");
			Managers.Player.wc.numberTwo = true;   // the pet's toilet state sets it; no script does
			// A short shower with numberTwo set clears the flag, plays toiletFlush on the room's
			// global audio source and leaves the WC room active.
			Do("press Tus", "move Character", "frames 5", "release", "wait 2");
			Assert.False(Managers.Player.wc.numberTwo);
			Assert.Contains("toiletFlush", Managers.Room.GlobalAudioSource.played);
			Assert.True(Managers.Room.WC.activeSelf);
		}

		[Fact]
		public void LampAndSwitchPutThePetToSleepAndWakeIt()
		{
			Home(sleep: 30);
			// Tapping Lampa puts the pet to sleep and saves isAwake as 0 straight away. It also
			// turns the light off, sets the Prekidac toggle on, shows BlackScreen, hides Sveca and
			// sets the ambient intensity to LightToggle.ambientIntensityOFF.
			Do("send GameManagers goToBedRoom", "frames 2", "tap Lampa");
			Assert.False(Managers.Player.isAwake);
			Assert.Equal(0, PlayerPrefs.GetInt("isAwake"));
			Assert.False(Get("Lampa").GetComponent<Light>().enabled);
			Assert.True(Get<Toggle>("Prekidac").isOn);
			Assert.True(Get("BlackScreen").activeSelf);
			Assert.False(Get("Sveca").activeSelf);
			Assert.Equal("SpavaSoba", Managers.Player.anim.state);
			Assert.Equal(LightToggle.ambientIntensityOFF, RenderSettings.ambientIntensity);
			// The meter is sampled before and after the long step, so the check is on its
			// direction, not its rate.
			float before = Sleep.value;
			Do("wait 21");
			Assert.True(Sleep.value > before, "asleep, the meter rises");

			// Clicking the Prekidac switch reverses each of those changes, and afterwards the
			// meter falls instead of rising.
			Do("click Prekidac");
			Assert.True(Managers.Player.isAwake);
			Assert.True(Get("Lampa").GetComponent<Light>().enabled);
			Assert.False(Get("BlackScreen").activeSelf);
			Assert.True(Get("Sveca").activeSelf);
			Assert.Equal("SpavacaIdleBudan", Managers.Player.anim.state);
			Assert.Equal(LightToggle.ambientIntensityON, RenderSettings.ambientIntensity);
			before = Sleep.value;
			Do("wait 13");
			Assert.True(Sleep.value < before, "awake, the meter falls");
		}

		[Fact]
		public void SleepPotionCostsSeventyCoinsAndTheVideoWayAsksTheActivity()
		{
			// 100 coins minus the potion's 70 leaves 30, which is too little for a second
			// purchase.
			Home(coins: 100, sleep: 30);
			Do("send GameManagers goToBedRoom", "frames 1");
			Assert.True(Get("NapitakPare").activeInHierarchy);
			Do("click NapitakPare", "frames 2", "click NapitakKupi", "wait 3");
			Assert.Equal(100f, Sleep.value);
			Assert.Equal(30, Managers.Coin.value);
			// Resetting the meter to 30 makes a refused purchase visible: the value must stay 30,
			// and NapitakSpavanje must close after NapitakNe.
			Sleep.value = 30;
			Do("click NapitakKupi", "wait 3", "click NapitakNe");
			Assert.Equal(30f, Sleep.value);   // 30 coins are not enough
			Assert.False(Get("NapitakSpavanje").activeSelf);

			// With isEditor off and a reward-video status message, the NapitakReklama offer
			// appears. Choosing the video records a ShowRewardVide0 call tagged zaSpavanje.
			Application.isEditor = false;
			Do("send Ads IzAS_statusRewardVideo x", "frames 1");
			Assert.True(Get("NapitakReklama").activeInHierarchy);
			Do("click NapitakReklama", "frames 2", "click NapitakVideo");
			Assert.Contains("ShowRewardVide0(zaSpavanje)", AndroidJavaObject.Calls);
			// The watched-video reply shows odgledaoNapitakSpavanje and parks the pet at
			// PausePosition. Confirming it fills the meter and returns the pet to
			// CharacterBedRoomPostion.
			Do("send Ads IzAS_OdgledaoVideo zaSpavanje", "frames 1");
			Assert.True(Managers.Room.odgledaoNapitakSpavanje.activeSelf);
			Assert.Equal(Managers.Room.PausePosition, Managers.Room.Character.transform.position);
			Sleep.value = 30f;
			Do("click NapitakOdgledaoOK");
			Assert.Equal(100f, Sleep.value);   // the watched video gives the potion
			Assert.False(Managers.Room.odgledaoNapitakSpavanje.activeSelf);
			Assert.Equal(Managers.Room.CharacterBedRoomPostion, Managers.Room.Character.transform.position);
		}

		[Fact]
		public void SleepMeterThatFellToZeroFallsAgainAfterThePotion()
		{
			// From sleep 1 the meter reaches zero or below. After the potion and the same stretch
			// again it must lie between 97 and 99.5, so it restarted at 100 and kept falling
			// rather than staying at 100.
			Home(coins: 100, sleep: 1);
			Do("wait 13");
			Assert.True(Sleep.value <= 0f);
			Do("send GameManagers goToBedRoom", "frames 1", "click NapitakPare", "frames 2", "click NapitakKupi", "wait 3", "wait 13");
			Assert.InRange(Sleep.value, 97f, 99.5f);
		}

		[Fact]
		public void WardrobeSellsForCoinsAndDiamondsCyclesTheEyesAndTheChoiceIsWornAgain()
		{
			// At level 3 with 100 coins and 50 diamonds, the Sun glasses need level 2 and cost 20
			// coins. Buying them leaves 80 coins and saves glasses1 as 1.
			Home(coins: 100, diamonds: 50, level: 3);
			Do("click Garderoba", "wait 1.2");
			Assert.True(Get("WardrobeCanvas").activeInHierarchy);
			Assert.True(Managers.Room.Presvlacenje1.activeSelf);
			Do("click BirajNaocare");
			Assert.Equal("Sun", Get<Text>("ItemTitle").text);
			Assert.Equal("20", Get<Text>("ItemPrice").text);
			Assert.Equal("2", Get<Text>("ItemLevel").text);
			Assert.True(Get("Kupi").activeInHierarchy);
			Assert.False(Get("Izaberi").activeInHierarchy);
			Do("click Kupi");
			Assert.Equal(80, Managers.Coin.value);
			Assert.Equal(1, PlayerPrefs.GetInt("glasses1"));
			Assert.True(Get("Izaberi").activeInHierarchy);
			// Sledeci moves to the next glasses, which are priced in diamonds (CoinGlavna shows
			// the Diamant sprite). Buying them takes diamonds from 50 to 10 and leaves coins at
			// 80.
			Do("click Sledeci");
			Assert.Equal("Diamant", Managers.Arrangement.CoinGlavna.sprite.name);
			Do("click Kupi");
			Assert.Equal(10, Managers.DiamantCoins.value);
			Assert.Equal(80, Managers.Coin.value);
			// _eyesCNT is private, so reflection reads it. After two BirajOci clicks it is 1, and
			// OkoL shows the right texture.
			var eyes = typeof(WardrobeMenager).GetField("_eyesCNT", BindingFlags.NonPublic | BindingFlags.Instance);
			Do("click BirajOci", "click BirajOci");
			Assert.Equal(1, eyes.GetValue(Managers.Wardrobe));
			Assert.Equal("right", Get<Renderer>("OkoL").material.mainTexture.name);

			// Leaving the wardrobe saves the selected glasses index 2 under its wardrobe key and
			// instantiates glasses2 under Naocare.
			Do("click IzlazGarderoba", "frames 1");
			Assert.Equal(2, PlayerPrefs.GetInt("wardrobe.glasses.0._selectedItem"));
			Assert.Equal("glasses2(Clone)", Get("Naocare").transform.GetChild(0).name);
			Assert.True(Managers.Room.livingRoom.activeSelf);

			// Host.Setup with the same Data, followed by a second Home with the balances the first
			// half ended on, checks that the worn glasses and the bought state return on the next
			// run.
			Host.Setup(Data);
			Home(coins: 80, diamonds: 10, level: 3);
			Assert.Equal("glasses2(Clone)", Get("Naocare").transform.GetChild(0).name);
			Do("click Garderoba", "wait 1.2", "click BirajNaocare", "click Sledeci");
			Assert.True(Get("Izaberi").activeInHierarchy);   // bought before
			Assert.False(Get("Kupi").activeInHierarchy);
		}

		[Fact]
		public void ItemsNeedTheLevelAndTheCoinsAndAWatchedVideoGrantsOneFree()
		{
			// At level 1 with 10 coins the White fur is locked and LockImage shows, so Kupi
			// changes nothing and no fur1 key is written.
			Home(coins: 10, level: 1);
			Do("click Garderoba", "wait 1.2", "click BirajKrzno");
			Assert.Equal("White", Get<Text>("ItemTitle").text);
			Assert.True(Get("LockImage").activeSelf);
			Do("click Kupi");
			Assert.Equal(10, Managers.Coin.value);
			Assert.False(PlayerPrefs.HasKey("fur1"));

			// The Cap is offered only by video: GledajVideo shows and Kupi is hidden.
			Do("click BirajKapu");
			Assert.Equal("Cap", Get<Text>("ItemTitle").text);
			Assert.True(Get("GledajVideo").activeInHierarchy);
			Assert.False(Get("Kupi").activeInHierarchy);
			// The status message, the click, the Kupljeno reply and OdgledaoOK grant hats1 without
			// spending coins. They also add one to Arrangement.Buyed and select index 1 on the
			// Kapa items.
			Do("send Ads IzAS_statusRewardVideo x", "click GledajVideo", "send Ads IzAS_OdgledaoVideo Kupljeno", "click OdgledaoOK", "wait 0.5");
			Assert.Equal(1, PlayerPrefs.GetInt("hats1"));
			Assert.Equal(10, Managers.Coin.value);
			Assert.Equal(1, Managers.Arrangement.Buyed);
			Assert.Equal(1, Get<InstantiateItems>("Kapa")._selectedItem);
		}

		[Fact]
		public void KitchenFurnitureIsBoughtInArrangementModeAndTheNewItemsNoticeGoes()
		{
			// xp is set to 19 before the load, so one tap on Head lifts level 2 to 3. That level
			// shows KujnaCetka, StoKujna and ZidBed.
			PlayerPrefs.SetInt("xp", 19);
			Home(coins: 100, level: 2);
			Do("tap Head");
			Assert.Equal(3, Managers.Level.level);
			Assert.True(Managers.Level.KujnaCetka.activeSelf);
			Assert.True(Managers.Level.StoKujna.activeSelf && Managers.Level.ZidBed.activeSelf);
			Do("click LevelUpClose");
			// The balance is captured after the level-up, so the price check does not depend on
			// any level reward.
			int coins = Managers.Coin.value;

			// CetkaKujna in the kitchen hides the notice, sets StvariKujna to 0 and enters
			// arrangement mode with the kitchen's ArrangementCanvas.
			Do("send GameManagers goToKitchen", "click CetkaKujna", "frames 1");
			Assert.False(Managers.Level.KujnaCetka.activeSelf);
			Assert.Equal(0, Managers.Level.StvariKujna);
			Assert.True(Managers.Arrangement.isActiveArrangment);
			Assert.True(Get("Kitchen/ArrangementCanvas").activeSelf);
			Do("click BirajSto");
			Assert.Equal("Glass", Get<Text>("ItemTitle").text);
			Do("click Kupi");
			Assert.Equal(coins - 20, Managers.Coin.value);

			// Leaving arrangement mode hides the canvas and StoKujna and returns the pet to
			// CharacterKitchenPostion. It also saves table index 1 and instantiates sto1 under
			// Sto.
			Do("click IzlazUredjivanje", "frames 1");
			Assert.False(Managers.Arrangement.isActiveArrangment);
			Assert.False(Get("Kitchen/ArrangementCanvas").activeSelf);
			Assert.False(Managers.Level.StoKujna.activeSelf);
			Assert.Equal(Managers.Room.CharacterKitchenPostion, Managers.Room.Character.transform.position);
			Assert.Equal(1, PlayerPrefs.GetInt("kitchen.sto.0._selectedItem"));
			Assert.Equal("sto1(Clone)", Get("Sto").transform.GetChild(0).name);

			// After arrangement mode, going home must leave the living room usable again, which
			// the checks on Guitar and on the wardrobe opening Presvlacenje1 show.
			Do("click GoHome");
			Assert.True(Get("Guitar").activeInHierarchy, "the living room's guitar is back");
			Do("click Garderoba");
			Assert.True(Managers.Room.Presvlacenje1.activeSelf, "and so is the wardrobe");
		}
	}
}
