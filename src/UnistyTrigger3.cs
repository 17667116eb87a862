/*
 * An "Unistivac" contact destroys that object, adds 2 through IncWCValue, shrinks this object and
 * hides its mesh 0.2 s later. "sapun" contacts count only until Brojac sets OnObject.
 */
using UnityEngine;
using System.Collections;

public class UnistyTrigger3 : MonoBehaviour {
    bool OnObject;
    public GameObject Sapunica;
	// Use this for initialization
	void Start () {
	
	}
	    void Update()
    {
        // Sapunica follows the renderer's enabled state every frame, and it is turned off once the
        // mesh is hidden.
        if (gameObject.GetComponent<MeshRenderer>().enabled)
        {
            Sapunica.SetActive(true);
        }
        else
        {
            Sapunica.SetActive(false);
        }
    }
    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "Unistivac")
        {
            Destroy(col.gameObject);
            Managers.Player.wc.IncWCValue(2);
            GetComponent<Animator>().Play("smanjise");
            StartCoroutine("Destroy");
        }
        if (col.gameObject.tag == "sapun")
        {
            if (OnObject == false)
            {
                Soap.KOlkoBalonceta++;
            }
            StartCoroutine("Brojac");
        }
    }
     IEnumerator Destroy()
    {
        yield return new WaitForSeconds(0.2f);
        gameObject.GetComponent<MeshRenderer>().enabled = false;
    }
     IEnumerator Brojac()
     {
         yield return new WaitForSeconds(0.2f);
         OnObject = true;
     }
}
