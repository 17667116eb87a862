/*
 * Plays an eight-note xylophone from C5 up to C6, with one public method per note. Each method
 * puts its note's clip on the Ksilofon source at half volume, then starts one of two strike
 * animations on the player. The animations alternate from one note to the next. Each method then
 * plays the source.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ksilofon : MonoBehaviour {
	public AudioClip C5;
	public AudioClip D5;
	public AudioClip E5;
	public AudioClip F5;
	public AudioClip G5;
	public AudioClip A5;
	public AudioClip H5;
	public AudioClip C6;
	public AudioSource Ksilofon;

		// Use this for initialization
	void Start () {
	
	}

	public void C5_func()
	{
		// The clip is swapped before Play, and Play restarts the source, so a new tap cuts off the
		// previous note.
		Ksilofon.clip = C5;
		Ksilofon.volume = 0.5f;

		Managers.Player.anim.Play ("ksilofon udarac2");
		Ksilofon.Play ();
	}
	
	public void D5_func()
	{
		Ksilofon.clip= D5;
		Ksilofon.volume = 0.5f;
		Managers.Player.anim.Play("ksilofon udarac1");
		Ksilofon.Play ();
	}

	public void E5_func()
	{
		Ksilofon.clip = E5;
		Ksilofon.volume = 0.5f;
		Managers.Player.anim.Play("ksilofon udarac2");
		Ksilofon.Play ();
	}
	
	public void F5_func()
	{
		Ksilofon.clip = F5;
		Ksilofon.volume = 0.5f;
		Managers.Player.anim.Play("ksilofon udarac1");
		Ksilofon.Play ();
	}

	public void G5_func()
	{
		Ksilofon.clip = G5;
		Ksilofon.volume = 0.5f;
		Managers.Player.anim.Play("ksilofon udarac2");
		Ksilofon.Play ();
	}
	
	public void A5_func()
	{
		Ksilofon.clip = A5;
		Ksilofon.volume = 0.5f;
		Managers.Player.anim.Play("ksilofon udarac1");
		Ksilofon.Play ();
	}

	public void H5_func()
	{
		Ksilofon.clip= H5;
		Ksilofon.volume = 0.5f;
		Managers.Player.anim.Play("ksilofon udarac2");
		Ksilofon.Play ();
	}
	
	public void C6_func()
	{
		Ksilofon.clip = C6;
		Ksilofon.volume = 0.5f;
		Managers.Player.anim.Play("ksilofon udarac1");
		Ksilofon.Play ();

	}

}
