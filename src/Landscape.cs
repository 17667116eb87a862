/*
 * Forces the screen into left landscape orientation when this object awakes.
 */
using UnityEngine;

public class Landscape : MonoBehaviour {
	
	
	void Awake () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
	
}
