/*
 * Plays UI clips through the AudioSource on the same GameObject, which Awake fetches. Each play
 * call swaps the clip and sets volume 0.5, so a new call restarts that one source.
 */
using UnityEngine;

public class UISoundPlayer : MonoBehaviour
{
    public AudioClip ConfirmationSound;
    public AudioClip CoinSound;
    public AudioClip NextRoom;

    private AudioSource _GlobalSoundSource;

    public void Awake()
    {
        _GlobalSoundSource = GetComponent<AudioSource>();
    }

    public void PlayConfirmationSound()
    {
        _GlobalSoundSource.clip = ConfirmationSound;
        _GlobalSoundSource.volume = 0.5f;
        _GlobalSoundSource.Play();
    }
	public void PlayCoinSound()
	{
		_GlobalSoundSource.clip = CoinSound;
        _GlobalSoundSource.volume = 0.5f;
		_GlobalSoundSource.Play ();
	}
}
