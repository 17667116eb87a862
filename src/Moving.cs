/*
 * On Awake, pushes this object's Rigidbody downward, and one second later pushes it upward with a
 * force of the same size.
 */
using UnityEngine;
using System.Collections;

public class Moving : MonoBehaviour
{
    private GameObject _tmpObject;

    // Use this for initialization
    void Awake()
    {
        StartCoroutine(WaithAndMove(1f));
    }

    void Start()
    {
       
    }

    /// <summary>
    /// The parameter named Time hides UnityEngine.Time inside this method, so only the argument is
    /// visible here.
    /// </summary>
    IEnumerator WaithAndMove(float Time)
    {
        // AddForce with the default mode acts over the next physics step, so each call is a short
        // nudge rather than a lasting push.
        GetComponent<Rigidbody>().AddForce(0, -1f, 0);
        yield return new WaitForSeconds(Time);
        GetComponent<Rigidbody>().AddForce(0, 1, 0);
    }
}
