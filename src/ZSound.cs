/*
 * Plays Anim_1 at volume 0.5 on the assigned AudioSource when SoundClick runs, only while
 * DrawLinesManager.zvuk is true.
 */
using UnityEngine;

public class ZSound : MonoBehaviour {
    public AudioClip Anim_1;
    public AudioSource _audioSrc;
    public void SoundClick()
    {
        if (DrawLinesManager.zvuk == true)
        {
            _audioSrc.clip = Anim_1;
            _audioSrc.volume = 0.5f;
            _audioSrc.Play();
        }
    }
   
}
