using UnityEngine;

/// <summary>
/// Defines only an empty Start, so attaching it changes nothing.
/// </summary>
public class OpenMouth : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	

}
