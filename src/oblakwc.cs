using UnityEngine;

public class oblakwc : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void OnMouseDown()
	{
		// Tapping the toilet cloud goes straight to the toilet with no game-state checks.
		Managers.Room.goToWC ();

	}
}
