/*
 * Switches the room between awake and asleep. lightToToggle and every light in moreLights go on or
 * off together, and Player.isAwake, the sleep value, the day/night sprite, BlackScreen, Sveca and
 * ArrangeIcon follow. Each switch also shows an interstitial ad. Toggle flips from the light's
 * current state, Toggle1 takes the state from the Prekidac switch, and a click on the object calls
 * Toggle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// The SphereCollider lets OnMouseDown receive clicks; the Light is what Awake fetches as
/// lightToToggle.
/// </summary>
[RequireComponent(typeof(SphereCollider))]
[RequireComponent(typeof(Light))]

public class LightToggle : MonoBehaviour {

	public static float ambientIntensityON = 0.73f;
	public static float ambientIntensityOFF = 0.3f;

	public Light[] moreLights;
	private Light lightToToggle;

	private Animator _anim;
	private AudioSource _toogleSound;

	public SpriteRenderer Slika;
	public Sprite Dan , Noc;
	public GameObject BlackScreen;
	public Toggle Prekidac;

	/// <summary>
	/// Static; set true by both toggle methods and not cleared by this class.
	/// </summary>
	public static bool daljekliknuto = false;

	/***********
	 * Methods *
	 ***********/
	/*-------------------------------------------------------------------------------*/
	public void Awake () {
		lightToToggle = GetComponent<Light>();
		_toogleSound = this.GetComponent<AudioSource>();
	}

	/*-------------------------------------------------------------------------------*/
	public void Start () {
		// With "firstLaunch" set, the light follows Player.isAwake and the switch shows the
		// opposite: awake gives a lit room and isOn false. Without the key the room starts lit
		// with the Dan sprite.
		if(PlayerPrefs.HasKey("firstLaunch")) {
			lightToToggle.enabled = Managers.Player.isAwake;
			Prekidac.isOn = !lightToToggle.enabled;
		} else {
			lightToToggle.enabled = true;
			Prekidac.isOn = false;
			Slika.sprite = Dan;
		}
		_anim = Managers.Player.anim;
	}
		
	/*-------------------------------------------------------------------------------*/
	/*-------------- Metoda koja gasi i pali sva svetla u sobi! ---------------------*/
	/*-------------------------------------------------------------------------------*/

	public void Toggle () {
		daljekliknuto = true;
		Managers.Room.PrstSpavacaDugme.SetActive (false);
		adsUnity.ShowInterstitial("LampaSpavacaSobaLok");
		// The branch depends on the light itself: going dark calls IncSleepValue, and lighting up
		// calls DecSleepValue.
		if(lightToToggle.enabled) {
			if(PlayerPrefs.HasKey("firstLaunch")) {
				StartCoroutine("Stop");
			}

			Managers.Room.AnimacijaSpavacaSpava ();
			_toogleSound.Play();
			lightToToggle.enabled = false;
			Managers.Player.isAwake = false;

			Slika.sprite = Noc;

			Managers.Player.sleep.IncSleepValue();
			Managers.Room.Sveca.SetActive(false);
			BlackScreen.SetActive(true);
			Managers.Room.ArrangeIcon.SetActive (false);
			// Keeps the switch in step with the light: isOn true means dark.
			Prekidac.isOn = true;
			PlayerPrefs.Save();

		} else {
			Slika.sprite = Dan;
			Managers.Room.AnimacijaSpavacaBudanDugme();

			_toogleSound.Play();

			Managers.Room.DestroyZEf();
			if(PlayerPrefs.HasKey("firstLaunch")) {
				StartCoroutine("Stop");
			}
		 
			lightToToggle.enabled = true;
			Managers.Player.isAwake = true;
			Managers.Room.Sveca.SetActive(true);
			Managers.Player.sleep.DecSleepValue();
			Managers.Room.ArrangeIcon.SetActive (true);
			BlackScreen.SetActive(false);
			Prekidac.isOn = false;

			PlayerPrefs.Save();

		}

		// Runs after either branch and copies the main light's new state to each extra light.
		for (int i = 0; i < moreLights.Length; i++) {
			moreLights [i].enabled = lightToToggle.enabled;
		}
	}

	/*-------------------------------------------------------------------------------*/
	/*-------------- Metoda koja gasi i pali sva svetla u sobi! ---------------------*/
	/*-------------------------------------------------------------------------------*/

	public void Toggle1 () {
		daljekliknuto = true;
		Managers.Room.PrstSpavacaDugme.SetActive (false);
		_toogleSound.Play ();
		adsUnity.ShowInterstitial("PrekidacZaLampuLok");
		// Unlike Toggle, this reads the switch's isOn, which already holds the new value; true
		// turns the lights off.
		if(Prekidac.isOn)
		{
			lightToToggle.enabled = false;
			Managers.Player.isAwake = false;
			Managers.Room.Sveca.SetActive(false);


			Managers.Player.sleep.IncSleepValue();
			Managers.Room.AnimacijaSpavacaSpava();
			Slika.sprite = Noc;
			BlackScreen.SetActive(true);
			Managers.Room.ArrangeIcon.SetActive (false);

			if (PlayerPrefs.HasKey("firstLaunch")) {
				StartCoroutine("Stop");
			}
			PlayerPrefs.Save();
		} else {
			Managers.Room.AnimacijaSpavacaBudanDugme ();

			Managers.Room.DestroyZEf();

			if(PlayerPrefs.HasKey("firstLaunch")) {
				StartCoroutine("Stop");
			}

			lightToToggle.enabled = true;
			Managers.Player.isAwake = true;
			Managers.Player.sleep.DecSleepValue();
			Managers.Room.Sveca.SetActive(true);
			Managers.Room.ArrangeIcon.SetActive (true);
			BlackScreen.SetActive(false);
			Slika.sprite = Dan;
			PlayerPrefs.Save();

		}

		for (int i = 0; i < moreLights.Length; i++) {
			moreLights [i].enabled = lightToToggle.enabled;
		}
	}
	/*-------------------------------------------------------------------------------*/
	/*-------- Metoda koja se pokrece pritiskom na miva na svetlo u sobi! -----------*/
	/*-------------------------------------------------------------------------------*/
	public void OnMouseDown(){
		// Ignored while the pause menu or arrangement mode is active.
		if (!Managers.Room.OpenPause && !Managers.Arrangement.isActiveArrangment) {
			if(PlayerPrefs.HasKey("firstLaunch")) {
				// A click starts Stop twice: once here and once inside Toggle.
				StartCoroutine("Stop");
			}
			Toggle ();
		
			// Runs in addition to the Inc/Dec call made inside Toggle.
			Managers.Player.sleep.IncDecSleepValue();
		}
	}

	/// <summary>
	/// Started by name and only when "firstLaunch" is set. Holds MikControl.udarac true for 5
	/// seconds, and each run clears it when its own wait ends.
	/// </summary>
	private IEnumerator Stop() {
		MikControl.udarac = true;
		yield return new WaitForSeconds(5f);
		MikControl.udarac = false;
	}

}
