using UnityEngine;

public class splash : MonoBehaviour {


	// Use this for initialization
	void Start () {
		// The count is stored before the scene change, because loading MainMenu replaces this
		// scene.
		PlayerPrefs.SetInt("intCount", 5);
		Application.LoadLevel("MainMenu"); //Splash-> MainMenu
	}





}
