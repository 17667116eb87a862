/*
 * When clicked, plays the assigned clip at half volume, except while arrangement or wardrobe mode
 * is active.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Stolica : MonoBehaviour {
	public AudioSource MusicLive;
	public AudioClip Anim_1;

	// Use this for initialization
	void Start () {
	
	}

	public void OnMouseDown()
	{
		if (Managers.Arrangement.isActiveArrangment == false && Managers.Wardrobe.isActiveWarderobe == false ) {
			MusicLive.clip = Anim_1;
			MusicLive.volume = 0.5f;
			MusicLive.Play ();
		}
		
	}
}
