/*
 * On an "Unistivac" contact it destroys that object, calls IncWCValue(2), plays "smanjise" and
 * hides this mesh after 0.2 s. Soap contacts in the first 0.2 s raise Soap.KOlkoBalonceta.
 */
using UnityEngine;
using System.Collections;

public class UnistyTrigger2 : MonoBehaviour {
    bool OnObject;
    public GameObject Sapunica;
	// Use this for initialization
	void Start () {
	
	}
    void Update()
    {
        // Sapunica mirrors the renderer each frame, so it disappears together with the mesh that
        // Destroy hides.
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
