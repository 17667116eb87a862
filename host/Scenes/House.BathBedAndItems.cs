/*
 * Builds the bathroom, the bedroom, the shared item panel, the wardrobe on the pet and the kitchen
 * and bedroom arrangement, and wires them to the room and manager components. BathBedAndItems runs
 * these parts in a fixed order. ItemPanel must come before Wardrobe, which receives its panel.
 * Wardrobe adds gasiChild and closewarderobeandarangmant to Managers, and Arrangement later looks
 * both up there, so Wardrobe must also run before Arrangement. The parts hang their objects under
 * WC, BedRoom, Kitchen, LivingRoom, Canvas and Pet, and store the references on Room,
 * ArrangementManager, WardrobeMenager and LevelManager.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static Start.Build;

namespace Start
{
	/// <summary>
	/// Bath, bed and items: the bathroom (soap, bubbles, dirt spots, shower, curtain, stains), the
	/// bedroom (lamp, switch, candle, black screen, ambient light, sleep potion), the wardrobe on the
	/// pet with its carousels, and the kitchen and bedroom arrangement with the "new items" notices.
	/// The WC room is laid out around the pet's WC place (-2, -1): the shower hangs at the fixed
	/// rest position ShowerController uses and its water falls onto the pet while it is dragged.
	/// </summary>
	public static partial class House
	{
		static partial void BathBedAndItems()
		{
			// These four managers are only looked up here, not added, so they must already be on
			// Managers.
			var arrangement = Managers.GetComponent<ArrangementManager>();
			var wardrobe = Managers.GetComponent<WardrobeMenager>();
			var level = Managers.GetComponent<LevelManager>();
			var sleep = Managers.GetComponent<SleepManager>();
			sleep.incValue = 100;
			Bathroom(arrangement);
			Bedroom(arrangement, level);
			// The panel is built before the wardrobe because Wardrobe hands it to the wardrobe
			// manager.
			var panel = ItemPanel(arrangement);
			Wardrobe(arrangement, wardrobe, level, panel);
			Arrangement(arrangement, level);
		}

		// ---- bathroom and WC ----
		static void Bathroom(ArrangementManager arrangement)
		{
			var onPet = Obj("NaPsu", WC, -2, -1, 0);   // what lies on the pet while it stands in the WC
			var pena = Obj("Pena", onPet);
			for (int i = 0; i < 6; i++)
			{
				// The six bubbles form a 3 × 2 grid: i % 3 gives x values -0.4, 0 and 0.4, and the
				// first three sit at y -0.15 and the rest at 0.15. For example, i = 4 lands at (0,
				// 0.15). Their renderers and colliders start off.
				var s = Obj("Balonce" + (i + 1), pena, -0.4f + 0.4f * (i % 3), i < 3 ? -0.15f : 0.15f, -0.2f);
				s.tag = "sope-sphere";
				s.AddComponent<MeshRenderer>().enabled = false;
				var c = s.AddComponent<SphereCollider>();
				c.radius = 0.3f;
				c.enabled = false;
				s.AddComponent<Animator>();
				s.AddComponent<fade>();
			}
			// This hidden collider is shared by both Soap and Soap1.
			var soapCollider = Box("soap-collider", onPet, 0, 0.2f, 1.4f, 2.4f, -0.2f);
			soapCollider.SetActive(false);
			// The sound trigger, tagged "Zvuk", is a little larger than the soap collider (1.6 ×
			// 2.6 against 1.4 × 2.4) and also starts hidden.
			var zvuk = Box("ZvukKolajder", onPet, 0, 0.2f, 1.6f, 2.6f, 0);
			zvuk.tag = "Zvuk";
			zvuk.GetComponent<BoxCollider>().isTrigger = true;
			zvuk.SetActive(false);
			var balonciki = Obj("Balonciki", WC, 1, -0.4f, 0);

			// The dirt spots: the first is tapped to shake the pet, the others show suds while dirty.
			Spot("Fleka", onPet, -0.3f, -0.35f).AddComponent<UnistyTrigger>();
			// Each of Fleka1 to Fleka3 gets its own Sapunica object placed at the spot's position.
			Spot("Fleka1", onPet, 0.3f, -0.35f).With<UnistyTrigger1>(u => u.Sapunica = Obj("Sapunica1", onPet, 0.3f, -0.35f));
			Spot("Fleka2", onPet, -0.3f, 1.45f).With<UnistyTrigger2>(u => u.Sapunica = Obj("Sapunica2", onPet, -0.3f, 1.45f));
			Spot("Fleka3", onPet, 0.3f, 1.45f).With<UnistyTrigger3>(u => u.Sapunica = Obj("Sapunica3", onPet, 0.3f, 1.45f));

			var soap = Box("Sapun", WC, 1, -1, 0.8f, 0.5f, 0);
			soap.tag = "sapun";
			var sb = soap.GetComponent<BoxCollider>();
			sb.isTrigger = true;
			// The soap's trigger is stretched to a depth of 4 along z, deeper than its 0.5 height.
			sb.size = new Vector3(0.8f, 0.5f, 4f);
			soap.AddComponent<SpriteRenderer>();
			soap.AddComponent<AudioSource>();
			// The Soap component is kept so that the shower can be linked to it.
			var soapScript = soap.With<Soap>(s =>
			{
				s.soapCollider = soapCollider; s.playCollider = Room.playCollider; s.eatCollider = Room.eatCollider; s.HeadCollider = Room.headCollider;
				s.ZvukKolajder = zvuk; s.Balonciki = balonciki;
			});

			// The shampoo: a second soap that makes new bubbles where it meets the pet.
			var prefabs = Hidden("Prefabs", WC);
			var bubble = Obj("SoapSphere", prefabs);
			bubble.tag = "sope-sphere";
			bubble.AddComponent<MeshRenderer>();
			bubble.AddComponent<SphereCollider>().radius = 0.3f;
			bubble.AddComponent<Animator>();
			bubble.AddComponent<fade>();
			var shampoo = Box("Sampon", WC, 2.5f, -1, 0.6f, 0.8f, 0.5f);
			shampoo.AddComponent<SpriteRenderer>();
			shampoo.AddComponent<AudioSource>();
			shampoo.With<Soap1>(s =>
			{
				s.soapCollider = soapCollider; s.playCollider = Room.playCollider; s.eatCollider = Room.eatCollider; s.HeadCollider = Room.headCollider;
				// The shampoo shares the soap's colliders. It also gets the bubble template and
				// the Pena group under the pet as EmptySapun.
				s.soapSphere = bubble; s.EmptySapun = pena;
			});

			// The water that washes: a column falling from where the shower is dragged.
			var unistivac = Obj("Unistivac", prefabs);
			unistivac.tag = "Unistivac";
			unistivac.layer = 2;   // water: taps go through it
			var ub = unistivac.AddComponent<BoxCollider>();
			// The trigger's centre is offset three units down, so the column hangs below its
			// object.
			ub.isTrigger = true; ub.center = new Vector3(0, -3, 3); ub.size = new Vector3(1.6f, 7, 8);
			unistivac.AddComponent<DestroySoap>();

			var tus = Box("Tus", WC, -3.76f, 1.604f, 1, 1, -8.01f);
			tus.AddComponent<AudioSource>();
			tus.AddComponent<Animator>();
			var mlaz = Obj("Mlaz", tus);
			mlaz.layer = 2;
			var mb = mlaz.AddComponent<BoxCollider>();
			mb.isTrigger = true; mb.center = new Vector3(0, -3.2f, 8); mb.size = new Vector3(1.6f, 7, 18);
			mlaz.AddComponent<ParticleCollider>();
			// The shower links the soap script and the water template, and its particle system is
			// added on Mlaz, not on the shower itself.
			tus.With<ShowerController>(s => { s.soap = soapScript; s.Unistivac = unistivac; s.emit = mlaz.AddComponent<ParticleSystem>(); });
			// The shower starts hidden and is stored on Room.Tus and, below, on the arrangement
			// manager.
			tus.SetActive(false);
			Room.Tus = tus;

			var zavesa = Box("TusZavesa", WC, -3, -2.6f, 0.8f, 1.2f, -2);
			zavesa.AddComponent<Animator>();
			// The curtain's DragObject gets its own AudioSource.
			zavesa.With<DragObject>(d => d._audioSrc = zavesa.AddComponent<AudioSource>());

			var mrlje = Obj("Mrlje", WC, 2, -3.5f, 1);
			mrlje.AddComponent<MeshRenderer>();
			mrlje.With<StrokaTekstura1>(s => s.Stroka = Blank<Material>("Stroka"));

			arrangement.Sapun = soap;
			arrangement.shower = tus;
			// The bath and the WC brush are plain objects that are only registered with the
			// arrangement manager.
			arrangement.Kada = Obj("Kada", WC, -3.5f, -3, 1);
			arrangement.CetkaWc = Obj("CetkaWc", WC, 3, 3, 0);
		}

		static GameObject Spot(string name, GameObject parent, float x, float y)
		{
			// Every dirt spot is a 0.25 × 0.25 box with a renderer and an animator.
			var s = Box(name, parent, x, y, 0.25f, 0.25f, -1.6f);
			s.AddComponent<MeshRenderer>();
			s.AddComponent<Animator>();
			return s;
		}

		// ---- bedroom and sleep ----
		static void Bedroom(ArrangementManager arrangement, LevelManager level)
		{
			Room.Sveca = Obj("Sveca", BedRoom, -3, -1, 0);
			// A full-screen black panel (1920 × 1080, centred) starts hidden and is handed to
			// LightToggle.
			var black = UI("BlackScreen", BedRoom, 960, 540, 1920, 1080);
			black.SetActive(false);
			var prozor = Obj("Prozor", BedRoom, -1, 3, 1);
			var lampa = Obj("Lampa", BedRoom, 3.5f, 1, -1);
			lampa.AddComponent<SphereCollider>().radius = 0.6f;
			lampa.AddComponent<Light>();
			lampa.AddComponent<AudioSource>();
			var prekidac = UI("Prekidac", BedRoom, 1700, 700, 80, 120).AddComponent<Toggle>();
			var lamp = lampa.With<LightToggle>(l =>
			{
				l.Slika = prozor.AddComponent<SpriteRenderer>();
				l.BlackScreen = black;
				l.Prekidac = prekidac;
				l.moreLights = new[] { Obj("Svetlo", BedRoom, 0, 4, -1).AddComponent<Light>() };
			});
			// The listener ignores the new value and calls Toggle1 on every change of the switch,
			// so a click that flips the toggle runs the lamp logic.
			prekidac.onValueChanged.AddListener(on => lamp.Toggle1());
			arrangement.Prekidac = prekidac.gameObject;
			Obj("Svetla").AddComponent<LightsManager>();

			// The sleep potion: the offer buttons adsUnity shows when the meter is low, the popup
			// with the video, the purchase and the close, and the notice after a watched video.
			var napitak = Obj("Napitak").AddComponent<NapitakSpavanje>();
			// Both offer buttons call KupljenNapitak and start hidden.
			Room.NapitakPare = Button("NapitakPare", Canvas, () => napitak.KupljenNapitak());
			Room.NapitakReklama = Button("NapitakReklama", Canvas, () => napitak.KupljenNapitak());
			Room.NapitakPare.SetActive(false);
			Room.NapitakReklama.SetActive(false);
			// The potion popup is hidden and is stored on Room and as the potion's Napitak1.
			var popup = Hidden("NapitakSpavanje", Canvas);
			Room.NapitakSpavanje = popup;
			napitak.Napitak1 = popup;
			Button("NapitakKupi", popup, () => napitak.KupljenNapitakPare());
			Button("NapitakVideo", popup, () => napitak.Yes());
			Button("NapitakNe", popup, () => napitak.No());
			// After the watched video adsUnity shows this notice; its button closes it back to the room.
			Button("NapitakOdgledaoOK", Room.odgledaoNapitakSpavanje, Room.NapitakOdgledan);
			arrangement.NAPITCI = Obj("NAPITCI", Canvas);
		}

		// ---- the item panel the wardrobe and the arrangement share ----
		static GameObject ItemPanel(ArrangementManager a)
		{
			// The item panel sits near the bottom of the canvas (y -390) and is 1200 × 250.
			var panel = UI("ArrangementPanel", Canvas, 0, -390, 1200, 250);
			a.arrangementPanel = panel;
			a.itemTitle = Label("ItemTitle", panel);
			a.itemPriceText = Label("ItemPrice", panel);
			a.itemUnlockLevelText = Label("ItemLevel", panel);
			a.lockImage = UI("LockImage", panel);
			a.levelUnlockDisplay = UI("LevelUnlockDisplay", panel);
			a.CoinGlavna = UI("CoinGlavna", panel).AddComponent<Image>();
			a.CoinBuyNow = UI("CoinBuyNow", panel).AddComponent<Image>();
			a.Coin = Blank<Sprite>("Coin");
			a.Diamant = Blank<Sprite>("Diamant");
			// The main coin image starts with the coin sprite.
			a.CoinGlavna.sprite = a.Coin;
			Button("Sledeci", panel, a.CallNextItem);
			Button("Prethodni", panel, a.CallPreviousItem);
			a.buyButton = Button("Kupi", panel, a.BuyItem);
			a.selectButton = Button("Izaberi", panel, a.SelectItem);
			// GledajVideo and Besplatno both call watchtounlock. Likewise, Kupi and KupiSad both
			// call BuyItem.
			a.watchToUnlock = Button("GledajVideo", panel, a.watchtounlock);
			a.BuyNowButton = Button("KupiOdmah", panel, a.OpenBuyNow);
			a.FreeButton = Button("Besplatno", panel, a.watchtounlock);
			a.BuyNowPanel = Hidden("BuyNowPanel", Canvas);
			a.TekstLevel = Label("TekstLevel", a.BuyNowPanel);
			a.PareText = Label("PareText", a.BuyNowPanel);
			Button("KupiSad", a.BuyNowPanel, a.BuyItem);
			Button("ZatvoriKupiSad", a.BuyNowPanel, a.Close);
			a.BuyforCoins = Hidden("BuyforCoins", Canvas);
			a.PareText2 = Label("PareText2", a.BuyforCoins);
			Button("KupiZaPare", a.BuyforCoins, a.BuyItemCoins);
			Button("ZatvoriZaPare", a.BuyforCoins, a.CloseCoinstoUnlock);
			a.watchedPanel = Hidden("OdgledaoPanel", Canvas);
			Button("OdgledaoOK", a.watchedPanel, a.OkPanel);
			// The pet is assigned to both character fields.
			a.character = Pet;
			a.Character = Pet;
			return panel;
		}

		/// <summary>
		/// Casts Engine's placeholder to the asked asset type.
		/// </summary>
		static T Blank<T>(string name) where T : UnityEngine.Object { return (T)Engine.Blank(typeof(T), name); }

		// ---- wardrobe ----
		static void Wardrobe(ArrangementManager a, WardrobeMenager w, LevelManager level, GameObject panel)
		{
			// What the pet wears: one container a category, tagged as the wardrobe finds them.
			Func<string, string, InstantiateItems> wear = (name, category) =>
			{
				// Every wear container sits at the same offset on the pet, and the wardrobe finds
				// it by the tag "wardrobe-container".
				var go = Obj(name, Pet, 0, 0.5f, -0.5f);
				go.tag = "wardrobe-container";
				return go.With<InstantiateItems>(i => { i.JSONLevel0 = "wardrobe"; i.JSONLevel1 = category; });
			};
			var clothes = wear("Odeca", "clothes");
			var fur = wear("Krzno", "fur");
			// The fur only swaps a material, a blank "KrznoMaterijal", on the pet.
			fur._setMaterialOnly = true;
			fur._material = Blank<Material>("KrznoMaterijal");
			var masks = wear("Maska", "maska");
			var hats = wear("Kapa", "hats");
			var glasses = wear("Naocare", "glasses");
			var spinners = wear("Spiner", "spiner");

			var closer = Managers.AddComponent<closewarderobeandarangmant>();
			var gasi = Managers.AddComponent<gasiChild>();
			var canvas = Hidden("WardrobeCanvas", Canvas);
			w.WardrobeCanvas = canvas;
			w.ArrangementPanel = panel;
			Button("BirajOdecu", canvas, clothes.CicleItems);
			Button("BirajKrzno", canvas, fur.CicleItems);
			Button("BirajMasku", canvas, masks.CicleItems);
			Button("BirajKapu", canvas, hats.CicleItems);
			Button("BirajNaocare", canvas, glasses.CicleItems);
			Button("BirajSpiner", canvas, spinners.CicleItems);
			Button("BirajOci", canvas, w.CicleEyes);
			// The eye lookups need the pet to have Glava/OkoL and Glava/OkoD children with
			// renderers; if Find returns null, the call on it throws.
			w.leftEye = Pet.transform.Find("Glava/OkoL").GetComponent<Renderer>().material;
			w.rightEye = Pet.transform.Find("Glava/OkoD").GetComponent<Renderer>().material;
			// The exit button stays hidden until the wardrobe opens. It first returns to the
			// living room and then closes the wardrobe.
			w.ExitWardrobeMode = Button("IzlazGarderoba", Canvas, () => { Room.goToLivingRoom(); closer.Close(); });
			w.ExitWardrobeMode.SetActive(false);
			// Entering runs GasiGarderobu first, then switches to the dressing view, then calls
			// JebiSe on the wardrobe manager.
			var enter = Button("Garderoba", LivingRoom, () => { gasi.GasiGarderobu(); Room.goToPresvlacenje(); w.JebiSe(); });
			w.EnterWardrobeMode = enter;
			a.EnterWardrobeMode = enter;
			// The "new items" badge for the wardrobe is a hidden child of the enter button, kept
			// by LevelManager.
			level.WarderobeIcon = Hidden("NoveStvariGarderoba", enter);
		}

		// ---- room arrangement ----
		static void Arrangement(ArrangementManager a, LevelManager level)
		{
			var gasi = Managers.GetComponent<gasiChild>();
			var closer = Managers.GetComponent<closewarderobeandarangmant>();
			Func<GameObject, string, string, string, bool, InstantiateItems> item = (room, name, level0, level1, texture) =>
			{
				// the kitchen table is the one the plates stand on (RoomsPetAndFood), if it is there
				var found = room.transform.Find(name);
				// An existing child is reused, so the kitchen table keeps its plates; otherwise a
				// new container is made at z 2.
				var go = found != null ? found.gameObject : Obj(name, room, 0, 0, 2);
				go.tag = "item-container";
				return go.With<InstantiateItems>(i =>
				{
					i.JSONLevel0 = level0; i.JSONLevel1 = level1; i._setMaterialOnly = texture;
					// Material-only items get a blank material named after the item, for example
					// "ZidKujnaMaterijal".
					if (texture) i._material = Blank<Material>(name + "Materijal");
				});
			};
			Func<GameObject, string, InstantiateItems, GameObject> pick = (room, name, items) =>
			{
				// Each room needs an ArrangementCanvas child, or this line throws. pick returns
				// the hidden "Novo" badge under the new button.
				var canvas = room.transform.Find("ArrangementCanvas").gameObject;
				var b = Button(name, canvas, items.CicleItems);
				return Hidden("Novo", b);
			};
			// LevelManager keeps each picker's "new" badge, one for each item.
			level.StoKujna = pick(Kitchen, "BirajSto", item(Kitchen, "Sto", "kitchen", "sto", false));
			level.ZidKujna = pick(Kitchen, "BirajZidKujna", item(Kitchen, "ZidKujna", "kitchen", "zid", true));
			level.PodKujna = pick(Kitchen, "BirajPod", item(Kitchen, "Pod", "kitchen", "pod", true));
			level.ProzoriKujna = pick(Kitchen, "BirajProzore", item(Kitchen, "Prozori", "kitchen", "prozori", false));
			level.krevetBed = pick(BedRoom, "BirajKrevet", item(BedRoom, "Krevet", "bedroom", "krevet", false));
			level.ZidBed = pick(BedRoom, "BirajZidSpavaca", item(BedRoom, "ZidSpavaca", "bedroom", "zid", true));

			// Each brush icon first runs its room's gasiChild step and only then enters
			// arrangement. Each icon holds a hidden "new items" badge.
			var kujna = Button("CetkaKujna", Kitchen, () => { gasi.GasiStvariKujna(); a.EnterArangment(); });
			Room.CetkaIkonicaKujna = kujna;
			level.KujnaCetka = Hidden("NoveStvariKujna", kujna);
			var spavaca = Button("CetkaSpavaca", BedRoom, () => { gasi.GasiStvariSpavaca(); a.EnterArangment(); });
			a.CetkaSpavaca = spavaca;
			level.SpavacaCetka = Hidden("NoveStvariSpavaca", spavaca);
			// The exit button starts hidden and closes through the same closer the wardrobe uses.
			a.exitArrangementButton = Button("IzlazUredjivanje", Canvas, closer.Close);
			a.exitArrangementButton.SetActive(false);
		}
	}
}
