using UnityEngine;

public class oblakhrana : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void OnMouseDown()
	{
		// Tapping the food cloud goes straight to the kitchen with no game-state checks.
		Managers.Room.goToKitchen ();

		
	}
}
