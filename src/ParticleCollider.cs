/*
 * Keeps the static soapInWater flag true while an object tagged sope-sphere is inside this
 * trigger, and false after it leaves. fade reads the flag to shrink its object.
 */
using UnityEngine;

public class ParticleCollider : MonoBehaviour
{

    public static bool soapInWater;

    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {

        // Unity calls these trigger callbacks only when both objects have colliders and at least
        // one has a Rigidbody.
        if (other.tag == "sope-sphere")
        {
            soapInWater = true;
        }


    }

    void OnTriggerExit(Collider other)
    {

        if (other.tag == "sope-sphere")
        {
            soapInWater = false;
        }


    }

}
