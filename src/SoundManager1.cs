/*
 * Plays a clip on one AudioSource only while the sound flag is set, replacing any current clip.
 */
using UnityEngine;

public class SoundManager1 : MonoBehaviour {

    public GameManagerData gameData;
    public AudioSource audioSound;

    public void PlayAudio(AudioClip audi)
    {
        if (gameData.sound == true)
        {
            audioSound.clip = audi;
            audioSound.Play();
        }
    }
}
