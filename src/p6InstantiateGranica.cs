/*
 * On Start, instantiates the Granica3Sredina prefab from Resources as a child centered on this
 * cell, with fixed scale.
 */
using UnityEngine;

public class p6InstantiateGranica : MonoBehaviour
{

    private void Start()
    {
        GameObject cO = Instantiate(Resources.Load("Granica3Sredina")) as GameObject;
        cO.transform.parent = transform;
        cO.transform.position = transform.position;
        cO.transform.localScale = new Vector3(16.896f, 16.896f, 16.896f);
    }
}
