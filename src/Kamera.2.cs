/*
 * Forces portrait orientation and a 9:16 main-camera aspect at start.
 */
using UnityEngine;

public class Kamera : MonoBehaviour {
    float width = 9f;
    float height = 16f;
	// Use this for initialization
	void Start () {
        Screen.orientation = ScreenOrientation.Portrait;
        Camera.main.aspect = width / height;
	}
}
