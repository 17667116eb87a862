/*
 * Plays a short guitar scene behind a curtain: the seven icons are hidden, the curtain drops, the
 * character plays while a song runs for eight seconds, then the curtain cycles again and
 * everything is restored. The static isOpen is true for the whole scene, about 16 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class PlayGuitar : MonoBehaviour
{
    public GameObject GitaraObjekat;
    public GameObject Zavesa;

    public static bool isOpen;

    public Animator _anim;
    public AudioSource Gitara;
    public AudioClip Song;
    public GameObject Ikonica1;
    public GameObject Ikonica2;
    public GameObject Ikonica3;
    public GameObject Ikonica4;
    public GameObject Ikonica5;
    public GameObject Ikonica6;
    public GameObject Ikonica7;
    // Start is called before the first frame update
   
    void Start()
    {
        GitaraObjekat.SetActive(false);
        isOpen = false;
        Zavesa.SetActive(false);
    }
    public void ZavesaDrop()
    {
        Zavesa.SetActive(true);
        StartCoroutine(ZavesaNadole(0));
    }
    IEnumerator ZavesaNadole(float Vreme)
    {
        isOpen = true;

        Ikonica1.SetActive(false);
         Ikonica2.SetActive(false);
        Ikonica3.SetActive(false);
        Ikonica4.SetActive(false);
        Ikonica5.SetActive(false);
        Ikonica6.SetActive(false);
       Ikonica7.SetActive(false);
       // Timings: 2 s before the curtain drops, 1.5 s until the guitar starts, 8 s of song, 3 s
       // behind the curtain, 1.7 s before the icons return.
       yield return new WaitForSeconds (2f);
       _anim.Play("Zavesa");
       GitaraObjekat.SetActive(true);
        // A zero-second wait still suspends the coroutine until a later frame before the character
        // animation starts.
        yield return new WaitForSeconds (0f);
        Managers.Player.anim.Play("Gitara");
        yield return new WaitForSeconds (1.5f);
        _anim.Play("zavesanagore");
        Gitara.clip = Song;
        Gitara.Play();
       
        yield return new WaitForSeconds (8f);
        Gitara.Stop();
        _anim.Play("Zavesa");
        yield return new WaitForSeconds (3f);
        Managers.Player.anim.Play("1_Idle");
        GitaraObjekat.SetActive(false);
        _anim.Play("zavesanagore");
         yield return new WaitForSeconds (1.7f);
        Ikonica1.SetActive(true);
         Ikonica2.SetActive(true);
        Ikonica3.SetActive(true);
        Ikonica4.SetActive(true);
        Ikonica5.SetActive(true);
        Ikonica6.SetActive(true);
         Ikonica7.SetActive(true);
        Zavesa.SetActive(false);
        isOpen = false;
    }

  
}
