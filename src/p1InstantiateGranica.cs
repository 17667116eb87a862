/*
 * On Start, instantiates the Granica1Gore prefab from Resources as a child centered on this cell,
 * with fixed scale.
 */
using UnityEngine;

public class p1InstantiateGranica : MonoBehaviour {

	private void Start () {
        GameObject cO = Instantiate(Resources.Load("Granica1Gore")) as GameObject;
        cO.transform.parent = transform;
        cO.transform.position = transform.position;
        cO.transform.localScale = new Vector3(16.896f, 16.896f, 16.896f);
    }
}
