/*
 * On start, draws this object's renderer on the "fire" sorting layer at order 10.
 */
using UnityEngine;

public class Layer : MonoBehaviour {
	void Start () {

        GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "fire";
        GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 10;
    }
}
