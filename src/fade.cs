/*
 * While ParticleCollider.soapInWater is true, shrinks this object on every axis by 15 units of
 * scale per second. It destroys the object once its x scale drops below 2.
 */
using UnityEngine;
using System.Collections;

public class fade : MonoBehaviour
{

    public float reset;


    // Use this for initialization
    void Start()
    {
        reset = 200;
    }

    // Update is called once per frame
    void Update()
    {
        ShowerWork();

    }
    
    IEnumerator WaithforSoap(float time)
    {
        yield return new WaitForSeconds(2);
        Destroy(GameObject.FindWithTag("sope-sphere"));
        ParticleCollider.soapInWater = false;
    }


    public void ShowerWork()
    {
        if (ParticleCollider.soapInWater == true)
        {
            // The shrink is scaled by Time.deltaTime, so the speed does not depend on frame rate.
            transform.localScale -= new Vector3(1, 1, 1) * Time.deltaTime * 15;

            // Example: from a scale of 5, it takes (5 − 2) / 15 = 0.2 seconds of contact before
            // the object is destroyed.
            if (transform.localScale.x < 2)
            {
                Destroy(gameObject);
            }


        }
    }
}
