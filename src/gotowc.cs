using UnityEngine;

public class gotowc : MonoBehaviour {

	// Use this for initialization
	Vector2 CurrentPosition;
	Vector3 mainCam;
	public GameObject CameraMrda;

	void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
		CurrentPosition = Input.mousePosition ;

	}

	/// <summary>
	/// Stores the camera x at press time so release can tell a tap from a swipe.
	/// </summary>
	public void OnMouseDown(){

		mainCam.x= CameraMrda.transform.position.x;

	}
	
	public void OnMouseUp(){
		// Exact float match: any camera movement between press and release cancels the trip to the
		// toilet.
		if (mainCam.x == Camera.main.transform.position.x)
		{
			Debug.Log("Kliknuto");
			Managers.Room.goToWC ();
		}
	}
}
