using UnityEngine;

/// <summary>
/// The pet's voice: plays Anim_1 on the pet's AudioSource (PlayHii calls it when its animation
/// state starts).
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class CharacterSoundPlayer : MonoBehaviour
{
    public AudioClip Anim_1;
    public AudioSource _audioSrc;

    public void Awake()
    {
        _audioSrc = GetComponent<AudioSource>();
    }

    public void PlayAnim_1()
    {
        _audioSrc.clip = Anim_1;
        _audioSrc.volume = 1f;
        _audioSrc.Play();
    }
}
