/*
 * Removes its own GameObject 1.5 seconds after Start, using a delayed coroutine.
 */
using UnityEngine;
using System.Collections;

public class destroyz : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (Destroys (1.5f));
	}

	IEnumerator Destroys (float Time){
		yield return new WaitForSeconds (Time);
		Destroy (gameObject);
	}

}
