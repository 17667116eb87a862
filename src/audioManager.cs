/*
 * Controls music. Start sets this object's source pitch to 0.77. Stop halts Muzika, and Boom1
 * resets the pitch to 1 and plays Boom once on Muzika. CarControl reaches Stop and Boom1 by
 * message.
 */
using UnityEngine;

public class audioManager : MonoBehaviour {
    public AudioSource Muzika;
    public AudioClip Boom;
    public static float pitchSnd;

	// Use this for initialization
	void Start () {
        pitchSnd = 0.77f;
        pitchThis();
	}

    public void pitchThis()
    {
        GetComponent<AudioSource>().pitch = pitchSnd;
    }

    public void Stop()
    {
        Muzika.Stop();
    }


    public void Boom1()
    {
        GetComponent<AudioSource>().pitch = 1;
        Muzika.clip = Boom;
       
        Muzika.loop = false;
        Muzika.Play();
    }
}
