/*
 * Every five seconds, sets the scale and local position of Mecka from Managers.Level.level and
 * enables the animator. Levels up to 5 use MeckaMala and MackaPozicijaMala, and higher levels use
 * MackaVelia and mackaPozicijaVelika.
 */
using UnityEngine;
using System.Collections;

public class MeckaSkalaza : MonoBehaviour {

    public GameObject Mecka;
    public Animator anim;
    public Vector3 MeckaMala;
    public Vector3 MackaVelia;
    public Vector3 MackaPozicijaMala;
    public Vector3 mackaPozicijaVelika;

    // Use this for initialization
    void Start () {

        // The coroutine is started by its string name, so StopCoroutine("Skaliraj") can end it.
        // Otherwise the loop runs for as long as this object is active.
        StartCoroutine("Skaliraj");
    }
	
	IEnumerator Skaliraj() {
        while (true)
        {
            if (Managers.Level.level <= 5)
            {
                anim.enabled = true;

                Mecka.transform.localScale = MeckaMala;
                Mecka.transform.localPosition = MackaPozicijaMala       ;
            }
            else if (Managers.Level.level > 5)
            {
                anim.enabled = true;
                Mecka.transform.localScale = MackaVelia;
                Mecka.transform.localPosition = mackaPozicijaVelika;
            }
            // A level change therefore shows up within at most five seconds, not on the frame it
            // happens.
            yield return new WaitForSeconds(5);
        }
               
    }
}
