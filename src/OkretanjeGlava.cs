/*
 * A component with an empty Start hook; it changes nothing at runtime.
 */
using UnityEngine;

public class OkretanjeGlava : MonoBehaviour
{
    void Start()
    {

    }
}
