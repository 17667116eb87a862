/*
 * Switches the game's master volume through an AudioMixer and records short microphone clips that
 * the pet plays back. The sound toggle stores its choice under the "Sound1" PlayerPrefs key as 1
 * (sound on, toggle off) or 2 (muted, toggle on), and Start maps that value back onto the toggle.
 * The static IsSound flag is what VratiZvuk checks, so after the player mutes, the interstitial
 * restore leaves the mixer silent. Coroutines are started by name, so each name must match a
 * method on this component.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

[RequireComponent(typeof(AudioSource))]
public class MicControlC : MonoBehaviour {
	public static MicControlC Instance;
	public Toggle isSoundOn;
	public AudioMixer mixer;
	private Microphone MicIn;
	public static float SoundSave;
	public static bool IsSound = true;
	public int Time;

	void Start () {
		// Defaults to the current SoundSave, which is 0 before anything was saved, so neither
		// branch runs and the toggle keeps its scene state.
		SoundSave = PlayerPrefs.GetFloat ("Sound1", SoundSave);
		if (SoundSave == 1f)
		{
			isSoundOn.isOn = false;
		}
		else if (SoundSave == 2f)
		{
			isSoundOn.isOn = true;
		}
	}

	IEnumerator Cekaj()
	{
		yield return new WaitForSeconds (1f);
		// -80 dB is the lowest level an AudioMixer accepts, so this silences everything routed
		// through the mixer.
		mixer.SetFloat ("MasterVolume", -80f);
	}

	/// <summary>
	/// Mutes 1 s after the call. GasiInterstitial restores the level 1 s after its call, unless the
	/// player muted the sound.
	/// </summary>
	public void paliInterstitial()
	{
		StartCoroutine ("Cekaj");
	}

	public void GasiInterstitial()
	{
		StartCoroutine ("VratiZvuk");
	}

	IEnumerator VratiZvuk()
	{
		yield return new WaitForSeconds (1f);
		if (IsSound) mixer.SetFloat ("MasterVolume", -3.9f);
	}

	public void ToogleSound()
	{
		Managers.Room.GlobalAudioSource.clip = Managers.Room.Boing;
		Managers.Room.GlobalAudioSource.Play();
		// isOn true means muted; both branches save the choice at once so it survives a restart.
		if (!isSoundOn.isOn)
		{
			Debug.Log ("Jedan");
			IsSound = true;
			SoundSave = 1f;
			PlayerPrefs.SetFloat ("Sound1", SoundSave);
			mixer.SetFloat ("MasterVolume", -3.9f);
		}
		else
		{
			IsSound = false;
			Debug.Log ("Dva");
			SoundSave = 2f;
			PlayerPrefs.SetFloat ("Sound1", SoundSave);
			mixer.SetFloat ("MasterVolume", -80f);
		}
	}

	public static void nemaZvuk()
	{
		Instance.StartCoroutine ("ZvukNema");
	}

	public static void ImaZvuk()
	{
		Instance.StartCoroutine ("ZvukIma");
	}

	IEnumerator ZvukNema()
	{
		PlayerPrefs.SetFloat ("Sound1", SoundSave);
		mixer.SetFloat ("MasterVolume", -80f);
		yield return new WaitForSeconds (0.1f);
	}

	IEnumerator ZvukIma()
	{
		PlayerPrefs.SetFloat ("Sound1", SoundSave);
		mixer.SetFloat ("MasterVolume", -3.9f);
		yield return new WaitForSeconds (0.1f);
	}

	IEnumerator SnimiIPusti(float time)
	{
		AudioSource aud = GetComponent<AudioSource> ();
		// Records into a looping 10 s clip at 44100 Hz, but the clip is stopped after 4 s.
		aud.clip = Microphone.Start ("Built-in Microphone", true, 10, 44100);
		yield return new WaitForSeconds (4f);
		Microphone.End ("Built-in Microphone");
		// The pet listens while it records and idles until the playback.
		Managers.Player.anim.Play ("1_idle");
		yield return new WaitForSeconds (time);
		aud.Play ();
		if (Managers.Player.sleep.value > 20f)
		{
			Managers.Player.anim.Play ("prica");
		}
		else
		{
			Managers.Player.anim.Play ("pospano prica pocetna");
		}
		Time = 0;
	}

	public void Recodring()
	{
		if (Managers.Player.isAwake)
		{
			Managers.Player.anim.Play ("25_slusa");
			StartCoroutine (SnimiIPusti (0f));
		}
	}
}
