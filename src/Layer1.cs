using UnityEngine;

public class Layer1 : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		// Puts the particles' renderer on the "fire" sorting layer at order 50000, every time the
		// object is enabled.
		gameObject.GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingLayerName = "fire";
		gameObject.GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingOrder = 50000;
	}

}
