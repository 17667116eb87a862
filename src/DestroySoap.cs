/*
 * When an object tagged "sope-sphere" enters this trigger, its sphere collider is switched off so
 * it stops registering hits. Destroyer removes this object after 0.4 seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DestroySoap : MonoBehaviour
{
    void Start()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "sope-sphere")
        {
            col.GetComponent<SphereCollider>().enabled = false;
        }
    }

    IEnumerator Destroyer()
    {
        yield return new WaitForSeconds(.4f);
        Destroy(gameObject);
    }
}
