/*
 * Fills in the pet's house after the core has made the managers, rooms, pet and canvas. It reads
 * those shared statics and manager components, creates further objects in each room, and links
 * their scripts and buttons to manager and RoomManager methods. It must run after the core,
 * because it uses the pet's colliders, the three plates in InventoryManager.foodContainers and the
 * hidden panels stored on RoomManager. It also runs before ShopToysAndMenus, which reuses the
 * mixer made here. Some values set in the core are overwritten here, such as the pet's kitchen
 * position and the plate positions. Reflection fills the FoodShelfManager fields whose names carry
 * a row and a column.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using static Start.Build;

namespace Start
{
	/// <summary>
	/// The rooms, the pet and its food: the age panel, the meters' faces and stains, the doors,
	/// clouds and room buttons, the pan objects, the touch scripts on the pet, the kitchen plates and
	/// mouth, the supermarket's labels and buttons, the level-up popup and the level-sized pet.
	/// </summary>
	public static partial class House
	{
		/// <summary>
		/// Runs once from Scene, after the core. Every manager below is fetched from the one
		/// GameManagers object, so each GetComponent depends on the core having added that
		/// component.
		/// </summary>
		static partial void RoomsPetAndFood()
		{
			var cam = Camera.main.gameObject;
			var player = Managers.GetComponent<PlayerManager>();
			var inventory = Managers.GetComponent<InventoryManager>();
			var shelf = Managers.GetComponent<FoodShelfManager>();
			var level = Managers.GetComponent<LevelManager>();
			var ui = Managers.GetComponent<Ui>();


			// ---- age gate (RoomManager shows it until an age is saved): years, arrows, OK, a vertical drag ----
			var age = Managers.GetComponent<AgeGenerator>();
			// The mixer is created only if none exists yet. ShopToysAndMenus checks the same
			// field, so AgeGenerator and every later script get one shared instance.
			if (Room.mixer == null) Room.mixer = new AudioMixer { name = "Mixer" };
			age.mixer = Room.mixer;
			// The three year labels go on the Age panel, which the core created hidden on the
			// canvas and stored on RoomManager.
			age.Text1 = Label("Year1", Room.Age); age.Text2 = Label("Year2", Room.Age); age.Text3 = Label("Year3", Room.Age);
			age.Boing = Clip("Boing");
			Button("AgeUp", Room.Age, age.UpArrow);
			Button("AgeDown", Room.Age, age.DownArrow);
			Button("AgeOK", Room.Age, age.OK);
			Button("AgeYes", Room.Age, age.YesPress);
			Button("AgeNo", Room.Age, age.NoPress);
			Box("AgeScroll", Room.Age, -960 + 7.5f, -540, 2, 4, -5).AddComponent<TestAge>();

			// ---- meters: the face that follows play, the stains that follow the WC meter ----
			var face = UI("Smajli", Canvas).AddComponent<Image>();
			face.gameObject.With<MenjaSmajli>(m => m.Smajli = face);
			// One material object goes to both StrokaTekstura and StrokaTekstura1, so the pet's
			// stain object and the WC's stain object share it.
			var stroka = new Material((Shader)null) { name = "Stroka" };
			Obj("Stroka", Pet, 0, 0, -0.5f).With<MeshRenderer>().gameObject.With<StrokaTekstura>(s => s.Stroka = stroka);
			var wcStains = Obj("WCStroka", WC, 0, -3, 0);
			wcStains.AddComponent<MeshRenderer>();
			wcStains.With<StrokaTekstura1>(s => s.Stroka = stroka);
			wcStains.With<Stroksi>(s => s.DecSpeed = 1);
			wcStains.With<Stroksi1>(s => s.DecSpeed = 1);

			// ---- rooms: doors, clouds, buttons, the mini-games entry ----
			Box("vrata-wc", LivingRoom, -6, 0, 1.5f, 4, 1).With<gotowc>(g => g.CameraMrda = cam);
			// Each door gets the main camera object as CameraMrda. The living room's doors sit at
			// x -6 and 6 and at (-3.5, 2.5), and the kitchen's door back sits at x 7.
			Box("vrata1", LivingRoom, 6, 0, 1.5f, 4, 1).With<gotobedroom>(g => g.CameraMrda = cam);
			Box("vrata-kuhinja", LivingRoom, -3.5f, 2.5f, 1, 1.5f, 1).With<gotoKitchen>(g => g.CameraMrda = cam);
			Box("vrata-dnevna", Kitchen, 7, 0, 1.5f, 4, 1).With<gotolivingRoom>(g => g.CameraMrda = cam);
			Box("OblakHrana", LivingRoom, -2, 3.5f, 1.2f, 0.8f, -1).AddComponent<oblakhrana>();
			Box("OblakSpava", LivingRoom, 0, 3.8f, 1.2f, 0.8f, -1).AddComponent<oblakspava>();
			Box("OblakWC", LivingRoom, 2, 3.5f, 1.2f, 0.8f, -1).AddComponent<oblakwc>();
			// With returns the added component, so miniGames is the MiniGames script. Its hint
			// object sits at (4, -2), one unit above the toy box.
			var miniGames = Box("MiniGamesIgracka", LivingRoom, 4, -3, 1, 1, -1).With<global::MiniGames>(m => m.SleepPotion = Obj("SleepPotionHint", LivingRoom, 4, -2));
			Button("GoHome", Canvas, Room.goToLivingRoom);
			Button("GoKitchen", Canvas, Room.goToKitchen);
			// The button is made with no action because its gotoWc script is added to the button's
			// own object afterwards. The listener is attached on the next line, once that
			// component exists.
			var goWc = Button("GoWC", Canvas, null).AddComponent<gotoWc>();
			goWc.GetComponent<Button>().onClick.AddListener(goWc.GoWc);
			Button("GoBedRoom", Canvas, Room.goToBedRoom);
			Button("GoPresvlacenje", Canvas, Room.goToPresvlacenje);
			Button("GoSupermarket", Canvas, Room.goToSupermarket);
			Button("GoSettings", Canvas, Room.gotoSettings);
			// Opening and closing the mini-games go through the MiniGames script on the
			// living-room toy, not through RoomManager.
			Button("GoMiniGames", Canvas, miniGames.OpenMiniButton);
			Button("CloseMiniGames", MiniGamesRoom, miniGames.Close);
			// Here the Button component itself is added to a plain UI object, and its click is
			// pointed at the Close method of the script on that object.
			var closeModes = UI("CloseModes", Canvas).AddComponent<closewarderobeandarangmant>();
			closeModes.gameObject.AddComponent<Button>().onClick.AddListener(closeModes.Close);
			var hrana = Obj("HranaDnevna", LivingRoom, -4, -3, 0);
			Pet.With<ZabraniHranu>(z => z.Hrana = hrana);
			var shadow = Obj("Senka", Pet, 0, -1.3f, 0.5f);
			shadow.AddComponent<SpriteRenderer>();
			// The shadow's reference leg is the Foot box made in the core, so Room.footCollider
			// must already be set when this part runs.
			shadow.With<ShadowScript>(s => s.refLeg = Room.footCollider.transform);
			Pet.With<Senka>(s => s.Senka1 = shadow);

			// ---- panning: the living room and mini-games cameras, the rooms' panels ----
			Obj("LivingScroller", LivingRoom, -0.05f, 22.2f, -5.4f).AddComponent<cam_scroll3>();
			Obj("MiniScroller", MiniGamesRoom, -0.05f, 22.2f, -5.4f).AddComponent<cam_scroll2>();
			Box("kuca_2", MiniGamesRoom, -4, -3, 1.5f, 1.5f, -1);
			Box("fotelja1", MiniGamesRoom, 5, 2, 1.5f, 1.5f, -1);
			// Each Pan call makes a view object holding the pan script and a sibling Centre
			// object. The lambda stores that centre in the script's own target field, because each
			// script type declares its own field.
			Pan<cam_scroll1>(BedRoom, "BedRoomView", (p, t) => p.target = t);
			Pan<cam_scroll>(WC, "WCView", (p, t) => p.target = t);
			Pan<Swipe4>(SettingsRoom, "SettingsView2", (p, t) => p.target = t);
			Pan<Swipe12>(Presvlacenje, "PresvlacenjeView", (p, t) => p.target = t);
			Pan<Swipe2>(SettingsRoom, "SettingsView", (p, t) => p.target = t);
			// Only the supermarket's two pan scripts also get outer bounds, of -5 and 5.
			Pan<zoomin1>(Supermarket, "SupermarketView", (p, t) => { p.target = t; p.outerLeft = -5; p.outerRight = 5; });
			Pan<zoomin2>(Supermarket, "SupermarketView2", (p, t) => { p.target = t; p.outerLeft = -5; p.outerRight = 5; });
			var pages = UI("MiniGamesPages", MiniGamesRoom, 960, 540, 1600, 700);
			pages.AddComponent<ScrollRect>().content = (RectTransform)UI("Content", pages).transform;
			var dots = new Transform[5];
			// x = -200 + 100 * i puts the five dots at -200, -100, 0, 100 and 200, each 300 below
			// the pages' centre. The active dot starts on the middle one, at x 0.
			for (int i = 0; i < dots.Length; i++) dots[i] = UI("Dot" + i, pages, -200 + 100 * i, -300, 20, 20).transform;
			// screens is 5 to match dots.Length, so the two have to change together.
			pages.With<ScrollRectSnap>(s => { s.screens = 5; s.dots = dots; s.activeDot = UI("ActiveDot", pages, 0, -300, 20, 20).transform; });
			UI("MainLeft", Canvas, -880, 0).With<mainLeft>(m => m.Expand = true);
			UI("MainRight", Canvas, 880, 0).With<mainRight>(m => m.Expand = true);
			UI("MainUp", Canvas, 0, 460).With<mainUp>(m => m.Expand = true);

			// ---- touching: head, hand, feet, belly, cheek, and the pet's own message targets ----
			Room.headCollider.AddComponent<HeadTouch>();
			// GetComponent finds the AudioSource the core added to the pet.
			Room.playCollider.With<Play>(p => { p.Igrac = Pet.GetComponent<AudioSource>(); p.None1 = Clip("None1"); });
			Room.footCollider.AddComponent<touchFoot>();
			Box("FootR", Pet, 0.4f, -0.9f, 0.4f, 0.3f, -1).AddComponent<foottouchl>();
			var grebe = UI("Grebe", Canvas, 0, 0, 200, 200);
			grebe.AddComponent<Image>();
			grebe.With<NovoGrebanje>(n => n.Grebe = grebe);
			// HandTouch and NovoGrebanje are given the same Grebe object, so both act on one
			// image.
			Box("Hand", Pet, 0.85f, 0.1f, 0.3f, 0.4f, -1).With<HandTouch>(h => h.Grebe = grebe);
			Box("Obraz", Pet, -0.5f, 1.2f, 0.25f, 0.4f, -1.5f).AddComponent<LeviSamar>();
			foreach (var tool in new[] { typeof(Hranjenje), typeof(BoiePalica), typeof(Sapun), typeof(Lifanifu), typeof(MikControl), typeof(MikControl12) })
				Pet.AddComponent(tool);
			ui.LoaderPanel = Hidden("LoaderPanel", Canvas);

			// ---- feeding: plates above the table line, the pet higher in the kitchen, the eyes ----
			Room.CharacterKitchenPostion = new Vector3(3, 1, 0);
			var plateTexture = new Texture2D(4, 4) { name = "tanjir" };
			// Walks the three plates the core made at x -2, 0 and 2, y -3, and moves them up above
			// the table.
			for (int i = 0; i < inventory.foodContainers.Count; i++)
			{
				var plate = inventory.foodContainers[i].container;
				// x = -3 + 1.5 * i gives -3, -1.5 and 0 for plates 0 to 2. These are the same
				// values MalaVelikaPolozaj stores below as the big-layout positions.
				plate.transform.localPosition = new Vector3(-3 + 1.5f * i, 0.5f, -2);
				plate.transform.localScale = new Vector3(0.22f, 0.22f, 0.22f);
				plate.tag = "food";
				// Reading Renderer.material gives each plate its own material instance, and all
				// three get the one 4×4 texture.
				plate.GetComponent<Renderer>().material.mainTexture = plateTexture;
				plate.AddComponent<DragFood>();
			}
			// EatFood goes on the core's mouth box, which was made a trigger there.
			Room.eatCollider.AddComponent<EatFood>();
			inventory.TanjiriPlus = Obj("TanjiriPlus", Kitchen, -1.5f, 0.5f, -1);
			Button("FoodLeft", Kitchen, inventory.MoveFoodLeft);
			Button("FoodRight", Kitchen, inventory.MoveFoodRight);
			var glava = Obj("Glava", Pet, 0, 1.2f, 0);
			// Each renderer returns its own material. eyeL goes to Rotateaj1 and Rotatelevo, and
			// eyeR goes to Rotateaj2 and Rotatedesno, so each pair of scripts drives the same eye.
			var eyeL = Obj("OkoL", glava, -0.2f, 0.1f, -0.6f).AddComponent<MeshRenderer>().material;
			var eyeR = Obj("OkoD", glava, 0.2f, 0.1f, -0.6f).AddComponent<MeshRenderer>().material;
			Pet.With<Rotateaj>(r => r.lookingObj = glava.transform);
			Pet.With<Rotateaj1>(r => { r.lookingObj = glava.transform; r.material1 = eyeL; });
			Pet.With<Rotateaj2>(r => { r.lookingObj = glava.transform; r.material1 = eyeR; });
			Pet.With<Rotatelevo>(r => { r.lookingObj = glava.transform; r.materijal = eyeL; });
			Pet.With<Rotatedesno>(r => { r.lookingObj = glava.transform; r.materijal = eyeR; });
			// The big layout repeats the positions set above. The small layout pulls the plates in
			// to x -2.6, -1.5 and -0.4 at y 0.2, lowers the table from y -0.5 to -1, and scales
			// the plate group to 0.8.
			Kitchen.With<MalaVelikaPolozaj>(m =>
			{
				m.Sto = Obj("Sto", Kitchen, -1.5f, -0.5f, 0);
				m.Tanjiri = (RectTransform)UI("Tanjiri", Kitchen).transform;
				// Reads indexes 0 to 2, so it needs the three containers the core creates.
				m.Food1 = inventory.foodContainers[0].container; m.Food2 = inventory.foodContainers[1].container; m.Food3 = inventory.foodContainers[2].container;
				m.StoKadJeVelika = new Vector3(-1.5f, -0.5f, 0); m.TanjiriVeliki = Vector3.one;
				m.Food1KadJeVelika = new Vector3(-3, 0.5f, -2); m.Food2KadJeVelika = new Vector3(-1.5f, 0.5f, -2); m.Food3KJeVelika = new Vector3(0, 0.5f, -2);
				m.StoKadJeMala = new Vector3(-1.5f, -1, 0); m.TanjiriMali = new Vector3(0.8f, 0.8f, 1);
				m.Food1KadJeMala = new Vector3(-2.6f, 0.2f, -2); m.Food2KadJeMala = new Vector3(-1.5f, 0.2f, -2); m.Food3KadJeMala = new Vector3(-0.4f, 0.2f, -2);
			});

			// ---- supermarket: categories, price and restore tags, the cart, the video offer ----
			var shelfType = typeof(FoodShelfManager);
			for (int r = 1; r <= 3; r++)
				for (int c = 1; c <= 3; c++)
				{
					// x = -2 + 2 * (c - 1) gives -2, 0 and 2. y = 3 - 2r - 0.7 gives 0.3, -1.7 and
					// -3.7, which is 0.7 below each shelf item ShelfRow placed at y 1, -1 and -3.
					float x = -2 + 2 * (c - 1), y = 3 - 2 * r - 0.7f;
					// The price tag sits 0.4 to the left of the slot's centre and the restore tag
					// 0.4 to the right.
					var price = Obj("ShelfPrice" + r + "_" + c, Supermarket, x - 0.4f, y, -1);
					var restor = Obj("ShelfRestor" + r + "_" + c, Supermarket, x + 0.4f, y, -1);
					// Field names are built from the row and column. For example, r = 2 and c = 3
					// give ShelfPrice2_3, ShelfRestor2_3, shelf2Price3, shelf2Restors3 and
					// P2Slika3. GetField returns null for a name FoodShelfManager lacks, and
					// SetValue on that null throws a NullReferenceException.
					shelfType.GetField("ShelfPrice" + r + "_" + c).SetValue(shelf, price);
					shelfType.GetField("ShelfRestor" + r + "_" + c).SetValue(shelf, restor);
					shelfType.GetField("shelf" + r + "Price" + c).SetValue(shelf, price.AddComponent<TextMesh>());
					shelfType.GetField("shelf" + r + "Restors" + c).SetValue(shelf, restor.AddComponent<TextMesh>());
					// The picture is raised back to the shelf item's own height (y + 0.7) and sits
					// in front of the tags at z -0.5.
					shelfType.GetField("P" + r + "Slika" + c).SetValue(shelf, Obj("P" + r + "Slika" + c, Supermarket, x, y + 0.7f, -0.5f));
				}
			shelf.FoodTypeDisplay = Obj("FoodType", Supermarket, 0, 4, -1).AddComponent<TextMesh>();
			// The food prefab is placed at y -30, the same height as Room.PausePosition.
			shelf.foodPrefab = Obj("FoodPrefab", Supermarket, 0, -30, 0);
			shelf.foodPrefab.AddComponent<MeshRenderer>();
			Managers.GetComponent<CoinManager>().coinDisplaySupermarket = Obj("SupermarketCoins", Supermarket, 6, 4, -1).AddComponent<TextMesh>();
			Managers.GetComponent<DiamantManager>().coinDisplaySupermarket = Obj("SupermarketDiamonds", Supermarket, 7.5f, 4, -1).AddComponent<TextMesh>();
			Obj("CoinAnim", Supermarket, 6, 3.5f, -1).AddComponent<Animator>().gameObject.With<Novcici>(n => n._anim = n.GetComponent<Animator>());
			// Kategorije shows KujnaBiraj, the hidden panel from the core. Its seven buttons call
			// goToShleft1 to goToShleft7, one per entry of foodTypes.
			Button("Kategorije", Supermarket, () => Room.KujnaBiraj.SetActive(true));
			Button("Kategorija1", Room.KujnaBiraj, shelf.goToShleft1);
			Button("Kategorija2", Room.KujnaBiraj, shelf.goToShleft2);
			Button("Kategorija3", Room.KujnaBiraj, shelf.goToShleft3);
			Button("Kategorija4", Room.KujnaBiraj, shelf.goToShleft4);
			Button("Kategorija5", Room.KujnaBiraj, shelf.goToShleft5);
			Button("Kategorija6", Room.KujnaBiraj, shelf.goToShleft6);
			Button("Kategorija7", Room.KujnaBiraj, shelf.goToShleft7);
			Button("ShelfNext", Supermarket, shelf.NextShelf);
			Button("ShelfPrev", Supermarket, shelf.PreviousShelf);
			// The cart is emptied first, then the kitchen is shown.
			Button("SupermarketBack", Supermarket, () => { shelf.DestroyFoodFromCart(); Room.goToKitchen(); });
			// Same pattern as GoWC: the button starts with no action, and the listener is added
			// once watchvideohrana is on the button.
			var watch = Button("WatchVideoHrana", Room.PanelHranaWatch, null).AddComponent<watchvideohrana>();
			watch.GetComponent<Button>().onClick.AddListener(watch.WatchVideo);
			Button("CloseHranaWatch", Room.PanelHranaWatch, () => Room.PanelHranaWatch.SetActive(false));

			// ---- levels: the popup, the level and XP on screen, the pet's size, the panda ----
			level.levelUpCanvas = Hidden("LevelUpCanvas", Canvas);
			Button("LevelUpClose", level.levelUpCanvas, level.ZatvoriLevelUp);
			level.levelDisplay = Label("Level", Canvas);
			level.xpSlider = UI("XpSlider", Canvas).AddComponent<Slider>();
			var mecka = Obj("Mecka", Pet);
			mecka.AddComponent<MeshRenderer>();
			// MeckaSkalaza reuses the Animator that the core stored in PlayerManager.anim. The
			// small pose is scale 0.8 lowered by 0.2, and the big pose is scale 1 at the origin.
			Pet.With<MeckaSkalaza>(m =>
			{
				m.Mecka = mecka; m.anim = player.anim;
				m.MeckaMala = new Vector3(0.8f, 0.8f, 0.8f); m.MackaVelia = Vector3.one;
				m.MackaPozicijaMala = new Vector3(0, -0.2f, 0); m.mackaPozicijaVelika = Vector3.zero;
			});
		}

		/// <summary>A room's pan object with the empty target it returns to when idle.</summary>
		static void Pan<T>(GameObject room, string name, System.Action<T, Transform> link) where T : Component
		{
			// The view and its centre are both children of the room, named name and name +
			// "Centre". link receives the new component and the centre's transform.
			var view = Obj(name, room);
			link(view.AddComponent<T>(), Obj(name + "Centre", room).transform);
		}
	}
}
