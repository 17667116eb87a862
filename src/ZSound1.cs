/*
 * SoundClick plays Anim_1 at volume 0.4 on the assigned AudioSource, with no sound-setting check.
 */
using UnityEngine;

public class ZSound1 : MonoBehaviour {
    public AudioClip Anim_1;
	public  AudioSource _audioSrc;
    public void Awake()
    {      
	}
    public void SoundClick()
    {
        _audioSrc.clip = Anim_1;
        _audioSrc.volume = 0.4f;
        _audioSrc.Play();
    }   
}
