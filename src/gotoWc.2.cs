using UnityEngine;

public class gotoWc : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	 /// <summary>
	 /// Used as a UI button callback to switch to the WC room.
	 /// </summary>
	 public void GoWc () {

        Managers.Room.goToWC();
    }
}
