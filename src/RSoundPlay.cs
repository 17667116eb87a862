/*
 * Plays Anim_1 at 0.7 volume on this object's AudioSource whenever SoundClick is called.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class RSoundPlay : MonoBehaviour
{
    public AudioClip Anim_1;
    public AudioSource _audioSrc;

    public void Awake()
    {
        _audioSrc = GetComponent<AudioSource>();
    }

    public void SoundClick()
    {
        _audioSrc.clip = Anim_1;
        _audioSrc.volume = 0.7f;
        // Play restarts the clip if it is already playing.
        _audioSrc.Play();
    }
}
