using UnityEngine;
using UnityEngine.Audio;

public class GasiZvuk : MonoBehaviour {
	public AudioMixer mixer;
	// Use this for initialization
	void Start () {
		// Mutes everything when this object starts, regardless of the sound setting.
		mixer.SetFloat ("MasterVolume", -80);
	}
	
	
}
