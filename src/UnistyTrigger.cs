/*
 * Reacts to trigger contacts and clicks. An "Unistivac" collider is destroyed, IncWCValue(2) is
 * called, "smanjise" plays and this mesh is hidden 0.2 s later, while a "sapun" collider adds to
 * Soap.KOlkoBalonceta until OnObject is set. A click counts "sope-sphere" objects into
 * sphereCount. A release, when numberTwo is false and none of the listed animator states plays,
 * starts Proveri, which sets the static Udarac from that count.
 */
using UnityEngine;
using System.Collections;

public class UnistyTrigger : MonoBehaviour {

    bool OnObject;
    public static bool Udarac = false;
    int sphereCount;
	void Start () {
	 
	}
	    void OnMouseDown()
    {
        GameObject[] objects = GameObject.FindGameObjectsWithTag("sope-sphere");
        foreach (GameObject obj in objects)   
        {
           // Adds the number of tagged objects found; sphereCount is cleared only in Proveri, so
           // clicks before a release add up, and 3 spheres clicked twice give 6.
           sphereCount++;
        }       
    }
	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Unistivac" ) 
		{
            Destroy(col.gameObject);
            Managers.Player.wc.IncWCValue(2);
            GetComponent<Animator>().Play("smanjise");
            StartCoroutine("Destroy");            
        }
		if (col.gameObject.tag == "sapun" )
        {         
            // OnObject turns true 0.01 s after the first soap contact, so only contacts inside
            // that window add to the count; later ones still start Brojac but count nothing.
            if (OnObject == false)
            {
                Soap.KOlkoBalonceta++;
            }
            StartCoroutine("Brojac");
        }               
	}
    public void OnMouseUp()
    {
        if (Managers.Player.wc.numberTwo == false)
        {
            // Any of these animator states on layer 0 blocks the check, so a release while one
            // plays does nothing.
            if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("wcide3") == false)
            {
                if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("wcide2") == false)
                {
                    if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("wc vrata") == false)
                    {
                        if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("wc vrata 1") == false)
                        {
                            if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("Wc ide1") == false)
                            {
                                if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("WcIzlazi") == false)
                                {
                                    if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("nastavak wc izlazi") == false)
                                    {
                                        if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("WcAnimSkace") == false)
                                        {
                                            StartCoroutine("Proveri");

                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
        }
    }
    IEnumerator Proveri()
    {
        if (Managers.Player.wc.numberTwo == false)
        {
            GameObject.FindGameObjectWithTag("sapun").GetComponent<BoxCollider>().enabled = false;
            Managers.Player.anim.Play("trese se2");
        }
        
        yield return new WaitForSeconds(2);
        // After 2 s the soap collider is on again and the count is judged: more than 5 sets
        // Udarac, 5 or fewer clears it, and either way the count restarts at zero.
        GameObject.FindGameObjectWithTag("sapun").GetComponent<BoxCollider>().enabled = true;
            

            if (sphereCount > 5)
            {
                Udarac = true;
                sphereCount = 0;
            }
            else
            {
                sphereCount = 0;
                Udarac = false;
            }
    }
    IEnumerator Destroy()
    {
        yield return new WaitForSeconds(0.2f);
        // Only the renderer is hidden; the object and its collider stay, so later triggers still
        // fire.
        gameObject.GetComponent<MeshRenderer>().enabled = false;
    }

    IEnumerator Brojac()
    {
        yield return new WaitForSeconds(0.01f);
        OnObject = true;
    }
}
