using UnityEngine;
using UnityEngine.Audio;
using System.Collections;

/// <summary>
/// Managers.Room: the rooms and panels of the house, the shared audio, the pet's place in each
/// room, and the room switches. One room is shown at a time; the last one shown is saved in
/// "lastRoom" before a mini-game and shown again when the house starts.
/// </summary>
public class RoomManager : MonoBehaviour, IGameManager {

	public ManagerStatus status { get; private set; }

	// Sobe
	public GameObject livingRoom, Kitchen, WC, BathRoom, BedRoom, Presvlacenje1, Supermarket, SettingsSoba, MiniGamesSoba;
	public GameObject LivingRoom { get { return livingRoom; } }

	// Paneli i ikonice
	public GameObject KujnaBiraj, InterStitial, Age, PanelHranaWatch, PanelThanks, OdgledaoVideoPanel, odgledaoNapitakSpavanje,
		NapitakSpavanje, NapitakSpavanjePanel, NapitakReklama, NapitakPare, Pare1Panel, Pare2Panel, Pare21Panel, Pare3Panel,
		QuitPanel, Gift, Gift2, Mops, Tus, Guitar, Sveca, Volume, Play1, ArrangeIcon, WarderobeIcon, ButonsMain,
		PrstSpavacaDugme, BedRoomHotSpot, PareKupio, IkonicaReklamaSpavaca, FriziderIkonicaKujna, CetkaIkonicaKujna,
		ReklamaIkonicaKujna, currentArrangementCanvas, Character, headCollider, eatCollider, playCollider, footCollider;

	public Animator Baner, ParticleSpavaca, ParticleDnevna;

	// Zvuk
	public AudioSource GlobalAudioSource;
	public AudioClip Boing, NexTRoom, ShowerCurtainClose, toiletFlush;
	public AudioMixer mixer;

	// Polozaji ljubimca po sobama
	public Vector3 PausePosition, CharacterLivingRoomPostion, CharacterKitchenPostion, CharacterWCPostion, CharacterBedRoomPostion, CharacterBedRoomRotation;

	public bool OpenPause, canHit, KliknuKujna, KliknuSpavaca, KliknuPresvlacenje;
	public int Age1, TutorijalKorak, BrojkixesaUKasici;

	// Nagrada za odgledan video (generic gift video), u novcicima
	public int VideoNagrada = 10;

	// Soba koju je ljubimac poslednju video (dnevna, kujna, WC, kupatilo, spavaca)
	string zadnjaSoba;

	public void Startup() {
		Age1 = PlayerPrefs.GetInt("ChildMode", 0);
		Age.SetActive(!PlayerPrefs.HasKey("ageKolko"));
		LoadLastRoom();
		status = ManagerStatus.Started;
	}

	/// <summary>
	/// Shows one room, hides the others, moves the pet to its place and picks that room's
	/// arrangement canvas (a child named "ArrangementCanvas").
	/// </summary>
	private void ShowRoom(GameObject room, Vector3 characterPosition) {
		foreach (GameObject r in new GameObject[] { livingRoom, Kitchen, WC, BathRoom, BedRoom, Presvlacenje1, Supermarket, SettingsSoba, MiniGamesSoba }) {
			if (r != null && r != room) r.SetActive(false);
		}
		room.SetActive(true);
		int i = System.Array.IndexOf(new GameObject[] { livingRoom, Kitchen, WC, BathRoom, BedRoom }, room);
		if (i >= 0) zadnjaSoba = new[] { "livingRoom", "Kitchen", "WC", "BathRoom", "BedRoom" }[i];
		Character.transform.position = characterPosition;
		Transform canvas = room.transform.Find("ArrangementCanvas");
		if (canvas != null) currentArrangementCanvas = canvas.gameObject;
	}

	/// <summary>With no mode open, the wardrobe, the guitar and the mini-games are back, as leaving arrangement in the living room leaves them.</summary>
	public void goToLivingRoom() {
		ShowRoom(livingRoom, CharacterLivingRoomPostion);
		Character.transform.eulerAngles = Vector3.zero;
		if (Managers.Arrangement.isActiveArrangment || Managers.Wardrobe.isActiveWarderobe) return;
		Managers.Arrangement.EnterWardrobeMode.SetActive(true);
		Guitar.SetActive(true);
		Managers.Arrangement.MiniGames.SetActive(true);
	}

	/// <summary>The plates are filled from the inventory, so food bought in the supermarket is on them.</summary>
	public void goToKitchen() {
		ShowRoom(Kitchen, CharacterKitchenPostion);
		Managers.Inventory.FillEmptySlots();
	}

	public void goToWC() {
		ShowRoom(WC, CharacterWCPostion);
	}

	public void goToBedRoom() {
		ShowRoom(BedRoom, CharacterBedRoomPostion);
		Character.transform.eulerAngles = CharacterBedRoomRotation;
	}

	public void goToPresvlacenje() {
		ShowRoom(Presvlacenje1, CharacterLivingRoomPostion);
	}

	public void goToSupermarket() {
		ShowRoom(Supermarket, PausePosition);
	}

	public void gotoSettings() {
		ShowRoom(SettingsSoba, PausePosition);
	}

	/// <summary>The room the player leaves is saved first: not every game of the mini-games room saves it.</summary>
	public void gotoMiniGames() {
		SaveLastRoom();
		ShowRoom(MiniGamesSoba, PausePosition);
	}

	/// <summary>Back from the talk-back screen: the bedroom is shown.</summary>
	public void GoToMainsceneToBedroom() {
		goToBedRoom();
	}

	/// <summary>Remembers the room last shown before a mini-game scene loads; the mini-games room keeps the one the player left from.</summary>
	public void SaveLastRoom() {
		PlayerPrefs.SetString("lastRoom", zadnjaSoba ?? "livingRoom");
		PlayerPrefs.Save();
	}

	/// <summary>Shows the room last shown; as the house starts, the one saved by SaveLastRoom (the living room when none is saved).</summary>
	public void LoadLastRoom() {
		switch (zadnjaSoba ?? PlayerPrefs.GetString("lastRoom", "livingRoom")) {
			case "Kitchen": goToKitchen(); break;
			case "WC": goToWC(); break;
			case "BathRoom": ShowRoom(BathRoom, CharacterWCPostion); break;
			case "BedRoom": goToBedRoom(); break;
			default: goToLivingRoom(); break;
		}
	}

	/// <summary>First tutorial step, after the age gate: the pet greets in the living room.</summary>
	public void Korak1() {
		TutorijalKorak = 1;
		Age.SetActive(false);
		goToLivingRoom();
	}

	/// <summary>Food being dragged goes back to its plate.</summary>
	public void HranaVrati() {
		foreach (DragFood food in FindObjectsOfType<DragFood>()) {
			food.OnMouseUp();
		}
	}

	/// <summary>The generic video was watched: the reward panel shows and the coins are paid.</summary>
	public void OdgledaoVideo() {
		OdgledaoVideoPanel.SetActive(true);
		Managers.Coin.AddCoins(VideoNagrada);
	}

	/// <summary>
	/// The button of the panel after the gift video: the sound the video muted comes back and the
	/// pet returns to the room from the place the video parked it.
	/// </summary>
	public void ZatvoriOdgledaoVideo() {
		OdgledaoVideoPanel.SetActive(false);
		PosleVidea();
	}

	/// <summary>The button of the panel after the food video: the pet returns to its place in the kitchen, in the kitchen's idle.</summary>
	public void ZatvoriHvala() {
		PanelThanks.SetActive(false);
		goToKitchen();
		Managers.Player.anim.Play("Idle");
	}

	/// <summary>
	/// The button of the panel shown after the sleep-potion video: the potion fills the sleep
	/// meter, the sound the video muted comes back, and the pet returns to the room.
	/// </summary>
	public void NapitakOdgledan() {
		odgledaoNapitakSpavanje.SetActive(false);
		Managers.Player.sleep.value = 100;
		Managers.Player.sleep.slid.value = Managers.Player.sleep.value;
		Managers.Player.sleep.SetPercentageText();
		Managers.Player.sleep.IncDecSleepValue();
		PosleVidea();
		PlayerPrefs.Save();
	}

	/// <summary>After a video's panel: the sound the video muted comes back and the pet returns from where the video parked it to the room.</summary>
	void PosleVidea() {
		if (MicControlC.IsSound) mixer.SetFloat("MasterVolume", -3.9f);
		if (livingRoom.activeInHierarchy) goToLivingRoom();
		else goToBedRoom();
	}

	/// <summary>Removes the sleep "Z" effects (objects carrying destroyz).</summary>
	public void DestroyZEf() {
		foreach (destroyz z in FindObjectsOfType<destroyz>()) {
			Destroy(z.gameObject);
		}
	}

	/// <summary>Bedroom, lights off: the pet sleeps and the night particles run.</summary>
	public void AnimacijaSpavacaSpava() {
		Managers.Player.anim.Play("SpavaSoba");
		ParticleSpavaca.Play("animacijaParticle");
	}

	/// <summary>Bedroom, lights on: the pet wakes and the day particles run.</summary>
	public void AnimacijaSpavacaBudanDugme() {
		Managers.Player.anim.Play("SpavacaIdleBudan");
		ParticleDnevna.Play("animacijaParticle");
	}

	public void Klik() {
		GlobalAudioSource.clip = Boing;
		GlobalAudioSource.Play();
	}
}
