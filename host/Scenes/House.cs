/*
 * Builds scene 1 in a fixed order: the camera, the canvas and the Ads object, then the
 * GameManagers object with its managers, the nine rooms, the pet with its colliders, the kitchen
 * plates and the supermarket shelves, and finally the three partial builders. The public statics
 * are how those builders reach what is made here, so each one must be set before RoomsPetAndFood
 * runs. Many links are set by reflection from field names, so a name that a manager lacks throws
 * when Scene runs rather than at compile time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Start.Build;

namespace Start
{
	/// <summary>
	/// Scene 1, the pet's house: the GameManagers object with Managers and every manager, the
	/// rooms, the pet with its touch colliders, the Ads object and the canvases. The rooms lie on
	/// top of each other in front of one orthographic camera; one is shown at a time. The other
	/// House.*.cs files add their objects after the core.
	/// </summary>
	public static partial class House
	{
		/// <summary>
		/// Scene is handed over as the builder for index 1 under the name House.
		/// </summary>
		public static void Register() { Host.Register(1, "House", Scene); }

		// What the parts build on.
		public static GameObject Managers, Canvas, Pet, Ads;
		public static RoomManager Room;
		public static GameObject LivingRoom, Kitchen, WC, BathRoom, BedRoom, Presvlacenje, Supermarket, SettingsRoom, MiniGamesRoom;

		/// <summary>
		/// Implemented in the other House files; Scene calls them in this order, last.
		/// </summary>
		static partial void RoomsPetAndFood();
		static partial void BathBedAndItems();
		static partial void ShopToysAndMenus();

		static void Scene()
		{
			MainCamera();
			Canvas = UI("Canvas", null, 960, 540, 1920, 1080);
			Ads = Scenes.AdsObject();

			// The catalogue wakes first: the managers and the carousels read it from their Awake.
			Managers = Obj("GameManagers");
			Managers.AddComponent<DatabaseManager>();
			Managers.AddComponent<global::Managers>();
			var player = Managers.AddComponent<PlayerManager>();
			// Play, Eat, WC and Sleep get decSpeed 6, 8, 10 and 12.
			Meter(Managers.AddComponent<PlayManager>(), "Play", 6f);
			Meter(Managers.AddComponent<EatManager>(), "Eat", 8f);
			Meter(Managers.AddComponent<WCManager>(), "WC", 10f);
			Meter(Managers.AddComponent<SleepManager>(), "Sleep", 12f);
			Room = Managers.AddComponent<RoomManager>();
			Managers.AddComponent<LevelManager>();
			Managers.With<CoinManager>(c => c.coinDisplay = Label("Coins", Canvas));
			Managers.With<DiamantManager>(c => c.coinDisplay = Label("Diamonds", Canvas));
			var inventory = Managers.AddComponent<InventoryManager>();
			var shelf = Managers.AddComponent<FoodShelfManager>();
			Managers.AddComponent<ArrangementManager>();
			Managers.AddComponent<WardrobeMenager>();
			Managers.AddComponent<NotificationManager>();
			Managers.AddComponent<PrefsManager>();
			Managers.With<Ui>(ui => ui.Rooms = Obj("Rooms"));
			Managers.With<AgeGenerator>(a => { a.Number1 = 2009; a.Number2 = 2010; a.Number3 = 2011; a.SadasnjaGodina = 2017; a.Granica = 13; });

			// Ui.Rooms is pointed at this object, replacing the one set in the With callback
			// above, and all nine rooms hang under it.
			var rooms = Obj("Rooms");
			Managers.GetComponent<Ui>().Rooms = rooms;
			// Only the living room starts active; the other eight rooms are made with Hidden.
			LivingRoom = Obj("LivingRoom", rooms);
			Kitchen = Hidden("Kitchen", rooms);
			WC = Hidden("WC", rooms);
			BathRoom = Hidden("BathRoom", rooms);
			BedRoom = Hidden("BedRoom", rooms);
			Presvlacenje = Hidden("Presvlacenje", rooms);
			Supermarket = Hidden("Supermarket", rooms);
			SettingsRoom = Hidden("SettingsSoba", rooms);
			MiniGamesRoom = Hidden("MiniGamesSoba", rooms);
			Room.livingRoom = LivingRoom; Room.Kitchen = Kitchen; Room.WC = WC; Room.BathRoom = BathRoom; Room.BedRoom = BedRoom;
			Room.Presvlacenje1 = Presvlacenje; Room.Supermarket = Supermarket; Room.SettingsSoba = SettingsRoom; Room.MiniGamesSoba = MiniGamesRoom;
			// The living room, the kitchen and the bedroom each get their own hidden
			// ArrangementCanvas.
			foreach (var r in new[] { LivingRoom, Kitchen, BedRoom }) Hidden("ArrangementCanvas", r);
			Room.PausePosition = new Vector3(0, -30, 0);
			Room.CharacterLivingRoomPostion = new Vector3(0, -1, 0);
			// RoomsPetAndFood later overwrites this with (3, 1, 0).
			Room.CharacterKitchenPostion = new Vector3(2, -1, 0);
			Room.CharacterWCPostion = new Vector3(-2, -1, 0);
			Room.CharacterBedRoomPostion = new Vector3(1, -0.5f, 0);
			Room.CharacterBedRoomRotation = new Vector3(0, 20, 0);
			Room.GlobalAudioSource = Managers.AddComponent<AudioSource>();
			// Each name must be a public field of RoomManager, otherwise GetField returns null and
			// SetValue throws. The parts read these panels, such as Age, KujnaBiraj,
			// PanelHranaWatch and PareKupio, so this loop has to come before them.
			foreach (var panel in new[] { "InterStitial", "Age", "PanelHranaWatch", "PanelThanks", "OdgledaoVideoPanel", "odgledaoNapitakSpavanje",
				"NapitakSpavanjePanel", "Pare1Panel", "Pare2Panel", "Pare21Panel", "Pare3Panel", "QuitPanel", "Gift", "Gift2", "PareKupio", "KujnaBiraj" })
				typeof(RoomManager).GetField(panel).SetValue(Room, Hidden(panel, Canvas));

			// The pet: its Animator, and a collider for each part a touch can reach.
			Pet = Obj("Character", null, 0, -1, 0);
			// The Animator is stored on PlayerManager.anim, and MeckaSkalaza later reuses it.
			player.anim = Pet.AddComponent<Animator>();
			Pet.AddComponent<AudioSource>();
			Pet.AddComponent<CharacterSoundPlayer>();
			Room.Character = Pet;
			Room.headCollider = Box("Head", Pet, 0, 1.2f, 1.2f, 0.8f, -1);
			Room.playCollider = Box("Belly", Pet, 0, 0, 1.2f, 1f, -1);
			Room.footCollider = Box("Foot", Pet, -0.4f, -0.9f, 0.4f, 0.3f, -1);
			Room.eatCollider = Box("Mouth", Pet, 0, 0.9f, 0.4f, 0.2f, -2);
			// As a trigger, the mouth reports objects that enter it instead of blocking them.
			// PlayerManager and RoomManager hold the same box.
			Room.eatCollider.GetComponent<BoxCollider>().isTrigger = true;
			player.eatCollider = Room.eatCollider;

			// The kitchen plates the inventory fills, and the supermarket shelves.
			inventory.foodContainers = new List<FoodContainer>();
			// Exactly three plates are made, at x -2, 0 and 2. RoomsPetAndFood indexes 0 to 2 and
			// moves them.
			for (int i = 0; i < 3; i++)
			{
				var plate = Obj("Plate" + (i + 1), Kitchen, -2 + 2 * i, -3, -1);
				plate.AddComponent<MeshRenderer>().enabled = false;
				plate.AddComponent<BoxCollider>().size = new Vector3(1, 1, 1);
				inventory.foodContainers.Add(new FoodContainer { container = plate, count = Label("PlateCount" + (i + 1), Canvas, "0") });
			}
			// The six named fields alias the three containers' plates and count labels.
			inventory.PrvaSlika = inventory.foodContainers[0].container;
			inventory.DrugaSlika = inventory.foodContainers[1].container;
			inventory.TrecaSlika = inventory.foodContainers[2].container;
			inventory.PrviText = inventory.foodContainers[0].count;
			inventory.DrugiText = inventory.foodContainers[1].count;
			inventory.TreciText = inventory.foodContainers[2].count;

			// Seven categories, matching the Kategorija1 to Kategorija7 buttons built later.
			shelf.foodTypes = new[] { "desserts", "fruits", "vegetables", "meals", "drinks", "dairy", "potions" };
			shelf.foodShelf1 = ShelfRow(1); shelf.foodShelf2 = ShelfRow(2); shelf.foodShelf3 = ShelfRow(3);
			shelf.foodContainers = new GameObject[12];
			// Slots 0 to 8 map to the rows in threes; for example, i = 7 gives foodShelf3[1].
			// Slots 9 to 11 are plain objects named ExtraFood9 to ExtraFood11.
			for (int i = 0; i < shelf.foodContainers.Length; i++)
				shelf.foodContainers[i] = i < 9 ? (i < 3 ? shelf.foodShelf1[i] : i < 6 ? shelf.foodShelf2[i - 3] : shelf.foodShelf3[i - 6]) : Obj("ExtraFood" + i, Supermarket);
			shelf.Novcici = new List<SpriteRenderer>();
			// Nine coin sprites, one for each shelf slot.
			for (int i = 0; i < 9; i++) shelf.Novcici.Add(Obj("Novcic" + (i + 1), Supermarket).AddComponent<SpriteRenderer>());
			shelf.foodInCart = new List<GameObject>();
			shelf.Background = Obj("Background", Supermarket);
			shelf.Background.AddComponent<MeshRenderer>();

			RoomsPetAndFood();
			BathBedAndItems();
			ShopToysAndMenus();
		}

		/// <summary>
		/// Each row has three boxes at x -2, 0 and 2 and y = 3 - 2 * row, so rows 1 to 3 sit at y
		/// 1, -1 and -3.
		/// </summary>
		static GameObject[] ShelfRow(int row)
		{
			var items = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				items[i] = Box("Shelf" + row + "Food" + (i + 1), Supermarket, -2 + 2 * i, 3 - 2 * row, 1, 1, -1);
				items[i].AddComponent<MeshRenderer>();
				items[i].AddComponent<BuyFood>();
			}
			return items;
		}

		/// <summary>A needs meter with its slider and percentage text on the canvas; it falls one point each decSpeed seconds.</summary>
		static void Meter(MonoBehaviour meter, string name, float decSpeed)
		{
			// Each meter type must declare public fields named slid, percentageText, decSpeed and
			// incSpeed, otherwise GetField returns null and SetValue throws. Every slider gets
			// maxValue 100, and all four meters share incSpeed 0.1.
			var t = meter.GetType();
			var slider = UI(name + "Slider", Canvas).AddComponent<Slider>();
			slider.maxValue = 100;
			t.GetField("slid").SetValue(meter, slider);
			t.GetField("percentageText").SetValue(meter, Label(name + "Percent", Canvas));
			t.GetField("decSpeed").SetValue(meter, decSpeed);
			t.GetField("incSpeed").SetValue(meter, 0.1f);
		}
	}
}
