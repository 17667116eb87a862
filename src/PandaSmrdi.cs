/*
 * Plays a clip at half volume together with a panda animation when clicked. Level 5 and above uses
 * the "panda" state, while lower levels use the "pandamala" states, including the idle state set
 * in Start.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class PandaSmrdi : MonoBehaviour {
	public AudioSource MusicLive;
	public AudioClip Anim_1;
	public Animator _anim;

	// Use this for initialization
	void Start () {
		if (Managers.Level.level < 5) {
			_anim.Play ("pandamala 0");
		}
	}

	public void OnMouseDown()
	{
		if (Managers.Level.level >= 5) {
			// Clicks are ignored while arrangement, wardrobe or the buy-now panel is active; only
			// the animation state differs between the two branches.
			if (Managers.Arrangement.isActiveArrangment == false && Managers.Wardrobe.isActiveWarderobe == false && Managers.Arrangement.BuyNowPanel.activeInHierarchy == false) {
				MusicLive.clip = Anim_1;
				MusicLive.volume = 0.5f;
				_anim.Play ("panda");
				MusicLive.Play ();
			}
		} else {
			if (Managers.Arrangement.isActiveArrangment == false && Managers.Wardrobe.isActiveWarderobe == false && Managers.Arrangement.BuyNowPanel.activeInHierarchy == false) {
				MusicLive.clip = Anim_1;
				MusicLive.volume = 0.5f;
				_anim.Play ("pandamala");
				MusicLive.Play ();
			}
		}
	}
}
