/*
 * Handles "Unistivac" and "sapun" trigger contacts like the other UnistyTrigger scripts, with a
 * 0.2 s window before soap contacts stop counting. Update keeps Sapunica active exactly while this
 * object's MeshRenderer is enabled.
 */
using UnityEngine;
using System.Collections;

public class UnistyTrigger1 : MonoBehaviour {
    bool OnObject;
    public GameObject Sapunica;
    void Start()
    {
    }
    void Update()
    {
        // Checked every frame, so once Destroy hides the mesh 0.2 s after an "Unistivac" contact,
        // Sapunica turns off on the next Update.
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
