/*
 * Plays the AudioSource on the same object when ZvezdicaSound is called.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{

   

	public void ZvezdicaSound()
    {
        gameObject.GetComponent<AudioSource>().Play();
    }
 
}
