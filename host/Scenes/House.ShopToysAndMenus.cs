using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using static Start.Build;

namespace Start
{
	/// <summary>
	/// Shop, toys and menus: the coin shop with its store buttons and prices, the gift
	/// chests and the ad panels, the sound toggle and mixer, the talk-back, the click sounds, the
	/// settings room and its links, the toys (guitar, xylophone, TV, chair, panda, pug, gym,
	/// spinner, clock, clouds), the texts and the mini-games menu.
	/// </summary>
	public static partial class House
	{
		static partial void ShopToysAndMenus()
		{
			var ui = Managers.GetComponent<Ui>();

			// One mixer for every script that sets "MasterVolume"; the panels a toy's tap checks start hidden.
			if (Room.mixer == null) Room.mixer = new AudioMixer { name = "Mixer" };
			var mixer = Room.mixer;
			var age = Managers.GetComponent<AgeGenerator>();
			if (age.mixer == null) age.mixer = mixer;
			if (Room.Baner == null) Room.Baner = UI("Baner", Canvas).AddComponent<Animator>();
			Room.Baner.gameObject.AddComponent<sakrijvidi>();
			if (Room.Boing == null) Room.Boing = Clip("Boing");
			if (Room.NexTRoom == null) Room.NexTRoom = Clip("NexTRoom");

			// The room icons, each with the room click sound.
			var icons = UI("Icons", Canvas);
			ui.Icons = icons;
			icons.AddComponent<AudioSource>();
			var click = icons.With<RSoundPlay>(r => r.Anim_1 = Clip("click"));
			var uiSound = UI("UISound", Canvas).With<UISoundPlayer>(s => { s.ConfirmationSound = Clip("confirm"); s.CoinSound = Clip("coin"); s.NextRoom = Clip("nextRoom"); });
			uiSound.gameObject.AddComponent<AudioSource>();

			ShopPart(ui, click, uiSound);
			GiftsPart(icons);
			SoundPart(icons, click, mixer);
			SettingsPart(ui);
			ToysPart(icons, click);
			TextsPart();
			MiniGamesPart(mixer);
		}

		/// <summary>The shop button, the shop panel with its two price screens and buy buttons, the purchase notice.</summary>
		static void ShopPart(Ui ui, RSoundPlay click, UISoundPlayer uiSound)
		{
			Button("ShopButton", ui.Icons, () => { click.SoundClick(); ui.OpenShop(); });
			var shop = UI("ShopPanelMain", Canvas);
			shop.SetActive(false);
			ui.ShopPanelMain = shop;
			ui.BuyCoinsPanel = UI("BuyCoinsPanel", shop);
			ui.OpenBuyCoinsPanel = Button("OpenBuyCoinsPanel", shop, () => { uiSound.PlayCoinSound(); ui.OpenBuy(); });
			Button("CloseShop", shop, ui.CloseBUYfree);
			var coins = UI("CoinsScreen", shop).With<PrikazijLocCenu>();
			var diamonds = UI("DiamondsScreen", shop).With<PrikazijLocCenu2>();
			// The buy buttons, named as the adsUnity methods they call; the labels show the local prices.
			string[] coinButtons = { "Buy1000", "Buy2000", "Buy4000", "Buy5000", "No_Ads", "Buy10000" };
			string[] diamondButtons = { "Buy1000d", "Buy2000d", "Buy4000d", "Buy5000d", "Buy10000d" };
			for (int i = 0; i < coinButtons.Length; i++)
			{
				BuyButton(coinButtons[i], coins.gameObject, uiSound);
				typeof(PrikazijLocCenu).GetField("text" + (i + 1)).SetValue(coins, Label("Price" + (i + 1), coins.gameObject).gameObject);
			}
			for (int i = 0; i < diamondButtons.Length; i++)
			{
				BuyButton(diamondButtons[i], diamonds.gameObject, uiSound);
				typeof(PrikazijLocCenu2).GetField("text" + (i + 1)).SetValue(diamonds, Label("Price" + (i + 7), diamonds.gameObject).gameObject);
			}
			ui.PareKupioText = Label("PareKupioText", Room.PareKupio);
			Button("ClosePareKupio", Room.PareKupio, ui.Close1);
		}

		static void BuyButton(string method, GameObject parent, UISoundPlayer uiSound)
		{
			var m = typeof(adsUnity).GetMethod(method);
			Button(method, parent, () => { uiSound.PlayConfirmationSound(); m.Invoke(adsUnity.Instance, null); });
		}

		/// <summary>The gift chests (living room, bedroom) shown when a video is ready, their popups, the video offer for food, the interstitial panel's icons, and the close buttons of the interstitial and of the panels after a watched video.</summary>
		static void GiftsPart(GameObject icons)
		{
			Object.DestroyImmediate(Room.Gift);
			Object.DestroyImmediate(Room.Gift2);
			Room.Gift = Chest<Gift>("LivingChest", LivingRoom, -3.5f, -3.5f, "Gift", (g, chest, popup) => { g.Kocka = chest; g.Gift1 = popup; return new System.Action[] { g.NoPress, g.ShowVideo1 }; });
			Room.Gift2 = Chest<Gift12>("Chest1", BedRoom, -4f, -3f, "Gift2", (g, chest, popup) => { g.Kocka = chest; g.Gift1 = popup; return new System.Action[] { g.NoPress, g.ShowVideo1 }; });
			var hrana = Room.PanelHranaWatch.AddComponent<watchvideohrana>();
			Button("HranaWatchVideo", Room.PanelHranaWatch, hrana.WatchVideo);
			var reklama = Button("ReklamaIcons", icons, null).AddComponent<ReklamaIcons>();
			reklama.GetComponent<Button>().onClick.AddListener(reklama.OpenReklama);
			Button("ZatvoriReklamu", Room.InterStitial, reklama.ZatvoriReklamu);
			Button("OdgledaoVideoOK", Room.OdgledaoVideoPanel, Room.ZatvoriOdgledaoVideo);
			Button("HvalaOK", Room.PanelThanks, Room.ZatvoriHvala);
			Room.InterStitial.With<zainter>(z => { z.Zvuk = z.gameObject.AddComponent<AudioSource>(); z.Pesma = Clip("interstitialSong"); });
		}

		/// <summary>The sound toggle with the talk-back on it, the pet's voice, the star sound and the dressing room music.</summary>
		static void SoundPart(GameObject icons, RSoundPlay click, AudioMixer mixer)
		{
			var volume = UI("Volume", icons);
			volume.AddComponent<AudioSource>();
			var toggle = volume.AddComponent<Toggle>();
			var mic = volume.With<MicControlC>(m => { m.isSoundOn = toggle; m.mixer = mixer; });
			toggle.onValueChanged.AddListener(on => mic.ToogleSound());
			Room.Volume = volume;
			Button("Mic", icons, () => { click.SoundClick(); mic.Recodring(); });

			var voice = Pet.GetComponent<CharacterSoundPlayer>();
			voice.Anim_1 = Clip("hii");
			var hii = ScriptableObject.CreateInstance<PlayHii>();
			hii.tmp = Pet;
			Pet.GetComponent<Animator>().AddStateBehaviour("Pocetno", hii);

			var star = Obj("Zvezdica", Room.PareKupio);
			star.AddComponent<AudioSource>().clip = Clip("star");
			star.AddComponent<global::Sound>();
			Presvlacenje.With<SobazaPresvlacenjeZvul>(s => s.Muzika = s.gameObject.AddComponent<AudioSource>());
		}

		/// <summary>The settings button, and in the settings room the way back and a button for each link.</summary>
		static void SettingsPart(Ui ui)
		{
			var settings = SettingsRoom.With<Settings>();
			SettingsRoom.AddComponent<AudioSource>();
			var sound = SettingsRoom.With<SettingsSoundPlayer>(s => s.Anim_1 = Clip("settingsClick"));
			ui.SettingsButton = Button("SettingsButton", Canvas, settings.OpenSet);
			Button("QuitSettings", SettingsRoom, settings.QuitSettings);
			Button("QuitSettings2", SettingsRoom, settings.QuitSettings2);
			foreach (var name in new[] { "OpenEllaGame", "OpenEducationGame", "MoreGames", "OpenWebsite", "OpenBob2", "OpenJimmy", "DinoRoss", "Lily1",
				"OpenPanda", "LilyPro", "Lily2", "Izzy", "Bella", "IzzyOpen", "BobOpen", "GrummpyOpen", "JackOpen", "TommyOpen", "Kuce", "Privacy",
				"BobOpenSettings", "GrummpyOpenSettings", "KuceSettings" })
			{
				var m = typeof(Settings).GetMethod(name);
				Button(name, SettingsRoom, () => { sound.SoundClick(); m.Invoke(settings, null); });
			}
		}

		/// <summary>The toys of the living room and their icons.</summary>
		static void ToysPart(GameObject icons, RSoundPlay click)
		{
			// The guitar show behind the curtain; the icons hide while it runs.
			var guitar = UI("GuitarShow", Canvas).With<PlayGuitar>(g =>
			{
				g.GitaraObjekat = Obj("Gitara", LivingRoom, 2, -1);
				g.Zavesa = UI("Zavesa", Canvas);
				g._anim = g.Zavesa.AddComponent<Animator>();
				g.Gitara = g.gameObject.AddComponent<AudioSource>();
				g.Song = Clip("song", 8f);
			});
			Room.Guitar = Button("Guitar", icons, () => { click.SoundClick(); guitar.ZavesaDrop(); });
			var arrangement = Managers.GetComponent<ArrangementManager>();
			var wardrobe = Managers.GetComponent<WardrobeMenager>();
			if (arrangement.Guitar == null) arrangement.Guitar = Room.Guitar;
			if (wardrobe.Guitar == null) wardrobe.Guitar = Room.Guitar;

			// The xylophone: its panel of notes, the way back, and the toy that moves away while it is open.
			var xyl = UI("XylophoneShow", Canvas).With<Xylophone>(x =>
			{
				x.PlayerUI = icons;
				x.Ksilofonce = Obj("Ksilofonce", LivingRoom, 3.5f, -3.5f);
				x.LivingPosition = new Vector3(3.5f, -3.5f, 0);
				x.GoOut = new Vector3(3.5f, -30f, 0);
				x.KsilofonObject = UI("KsilofonPanel", Canvas);
				x.KsilofonObject.SetActive(false);
			});
			xyl.KsilBack = Button("KsilBack", Canvas, xyl.Quit);
			xyl.KsilBack.SetActive(false);
			var notes = xyl.KsilofonObject.With<ksilofon>();
			notes.Ksilofon = notes.gameObject.AddComponent<AudioSource>();
			foreach (var note in new[] { "C5", "D5", "E5", "F5", "G5", "A5", "H5", "C6" })
			{
				typeof(ksilofon).GetField(note).SetValue(notes, Clip(note));
				var m = typeof(ksilofon).GetMethod(note + "_func");
				Button(note, xyl.KsilofonObject, () => m.Invoke(notes, null));
			}
			Button("Xylophone", icons, () => { click.SoundClick(); xyl.GoXyl(); });

			// Taps on the TV, the chair, the panda and the window where the pug knocks.
			var tv = Box("Tv", LivingRoom, -6f, 2f, 2f, 1.5f).With<Tv>(t => { t.MusicLive = t.gameObject.AddComponent<AudioSource>(); t.Anim_1 = Clip("tvShow"); });
			Box("Stolica", LivingRoom, 6f, -3f, 1.5f, 1.5f).With<Stolica>(s => { s.MusicLive = s.gameObject.AddComponent<AudioSource>(); s.Anim_1 = Clip("chair"); });
			Box("Panda", LivingRoom, -6f, -3f).With<PandaSmrdi>(p => { p.MusicLive = p.gameObject.AddComponent<AudioSource>(); p.Anim_1 = Clip("panda"); p._anim = p.gameObject.AddComponent<Animator>(); });
			Room.Mops = Hidden("Mops", LivingRoom);
			Box("MopsProzor", LivingRoom, 6f, 3f, 2f, 1.5f).With<openMops>(o =>
			{
				o.AudSrc = o.gameObject.AddComponent<AudioSource>();
				o.AudSrc.clip = Clip("knock");
				o.MopsProzor = o.gameObject.AddComponent<Animator>();
			});

			// The gym: weights and treadmill icons; the run turns the main camera and puts the pet on the treadmill.
			var cam = Camera.main.gameObject;
			var gym = UI("Gym", Canvas).With<GymWorkOut>(g =>
			{
				g.Character = Pet;
				g.CameraGym = cam;
				g.CameraGymPositionNormal = cam.transform.position;
				g.CameraGymPositionRun = new Vector3(2f, 0f, -8f);
				g.CameraGymRotatioRun = new Vector3(0f, -10f, 0f);
				g.GymRun = new Vector3(3f, -1f, 0f);
				g.GymRunRotation = new Vector3(0f, 90f, 0f);
				g.Tegovi1 = Obj("Tegovi1", LivingRoom, -2f, -2f);
				g.Tegovi2 = Obj("Tegovi2", LivingRoom, 2f, -2f);
				g.MaxPotion = UI("PotionHint", Canvas);
				g.MaxPotion.SetActive(false);
			});
			gym.TegIcon = Button("TegIcon", gym.gameObject, gym.PressTegici);
			gym.TrakaIcon = Button("TrakaIcon", gym.gameObject, gym.Run);

			// The spinner that speeds up when tapped, the clock, and the clouds.
			var spinner = UI("Spinner", Canvas);
			spinner.AddComponent<AudioSource>().clip = Clip("spin");
			var ubrzaj = spinner.With<Ubrzaj>(u => u.RotationSpeed = 90f);
			spinner.AddComponent<Image>();
			spinner.AddComponent<Button>().onClick.AddListener(ubrzaj.Ubrzaj1);
			Obj("Clock", LivingRoom, 3.5f, 3.5f).AddComponent<ClockHome>();
			var show = new[] { "Guitar", "Xylophone", "Volume", "Mic", "ShopButton", "ReklamaIcons" };
			for (int i = 0; i < show.Length; i++) typeof(PlayGuitar).GetField("Ikonica" + (i + 1)).SetValue(guitar, icons.transform.Find(show[i]).gameObject);
			guitar.Ikonica7 = Canvas.transform.Find("SettingsButton").gameObject;
			UI("Oblaci", Canvas).With<bubblesmove>(b => { b.scrollSpeed = 0.05f; b.Oblaci = b.gameObject.AddComponent<RawImage>(); });
			var cloud = Obj("Oblak", LivingRoom, -2f, 4f);
			cloud.AddComponent<Rigidbody>().useGravity = false;
			cloud.AddComponent<Moving>();
		}

		/// <summary>The labels TextManager1 fills from a language asset (three of each array the code fills three times, else two).</summary>
		static void TextsPart()
		{
			var texts = UI("Texts", Canvas).With<TextManager1>();
			foreach (var f in typeof(TextManager1).GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.FieldType == typeof(Text)) f.SetValue(texts, Label(f.Name, texts.gameObject));
				else if (f.FieldType == typeof(Text[]))
				{
					var labels = new Text[f.Name == "text2" || f.Name == "text3" || f.Name == "text9" ? 3 : 2];
					for (int i = 0; i < labels.Length; i++) labels[i] = Label(f.Name + "_" + i, texts.gameObject);
					f.SetValue(texts, labels);
				}
			}
		}

		/// <summary>The mini-games room's buttons, each with its click sound, and the two short lists that load scenes.</summary>
		static void MiniGamesPart(AudioMixer mixer)
		{
			var menu = MiniGamesRoom.With<GameMiniMAnager>(g => g.mixer = mixer);
			var sound = MiniGamesRoom.With<ZSound1>(z => { z._audioSrc = z.gameObject.AddComponent<AudioSource>(); z.Anim_1 = Clip("miniClick"); });
			foreach (var name in new[] { "OpenCircle", "OpenJump", "CatFly", "OpenSatici", "OpenKrofnica", "Brickopen", "OpenBirds", "OpenKola",
				"OpenStrela", "Open2048", "OpenDrawLines", "OpenX_Ox", "Bubbles" })
			{
				var m = typeof(GameMiniMAnager).GetMethod(name);
				Button(name, MiniGamesRoom, () => { sound.SoundClick(); m.Invoke(menu, null); });
			}
			var list = MiniGamesRoom.With<minigameList>();
			Button("OpenCircleGame", MiniGamesRoom, list.OpenCircleGame);
			Button("OpenTapAndJump", MiniGamesRoom, list.OpenTapAndJump);
			Button("CloseGameList", MiniGamesRoom, list.CloseGameList);
			var t = MiniGamesRoom.With<test>();
			Button("OpenTest", MiniGamesRoom, t.OpenTest);
			Button("LoadTest", MiniGamesRoom, t.LoadTest);
		}

		/// <summary>A hidden gift chest in a room, its popup on the canvas with the No and Video buttons.</summary>
		static GameObject Chest<T>(string name, GameObject room, float x, float y, string popupName, System.Func<T, BoxCollider, GameObject, System.Action[]> link) where T : Component
		{
			var chest = Box(name, room, x, y);
			chest.SetActive(false);
			chest.With<T>(g =>
			{
				var popup = UI(popupName + "Popup", Canvas);
				popup.SetActive(false);
				var actions = link(g, chest.GetComponent<BoxCollider>(), popup);
				Button(popupName + "No", popup, actions[0]);
				Button(popupName + "Video", popup, actions[1]);
			});
			return chest;
		}
	}
}
