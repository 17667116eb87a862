using UnityEngine;

public class oblakspava : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void OnMouseDown()
	{
		// Tapping the sleep cloud goes straight to the bedroom with no game-state checks.
		Managers.Room.goToBedRoom ();
		

	}
}
