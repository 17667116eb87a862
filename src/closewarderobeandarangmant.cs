/*
 * Button handler that switches both wardrobe and arrangement modes off together.
 */
using UnityEngine;

public class closewarderobeandarangmant : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void Close(){
		Managers.Wardrobe.WardrobeMode (false);
		Managers.Arrangement.ArrangementMode (false);
	}
}
