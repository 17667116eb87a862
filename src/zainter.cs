/*
 * ZaKlike assigns Pesma to the Zvuk AudioSource and plays it.
 */
using UnityEngine;

public class zainter : MonoBehaviour
{

    public AudioSource Zvuk;
    public AudioClip Pesma;


    // Use this for initialization
    void Start()
    {

    }

    public void ZaKlike()
    {

        Zvuk.clip = Pesma;
        // AudioSource.Play restarts the clip from the beginning if it is already playing.
        Zvuk.Play();

    }

}
