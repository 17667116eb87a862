using UnityEngine;

public class cam_scroll : MonoBehaviour {

	public Transform target;

	float cameraTarget_X;
	float cameraTarget_Last_X;
	float fingerStart_X;
	float tmp_X;
	float dragFraction;
	public static float Razlika;

	bool phaseDrag;

	private float Timer;
	public static bool CanClick;

	private bool CanMove;

	public float minSwipeLength = 2f;

	float kolikoEkranaJeScenaSiroka = 1f; //If scene takes 4 screens to look at it, this is 4f
	float kolikoWPJeScenaSiroka = 30f; //In WorldSpace units, this is the width of the scene (object in the center has its width in WP)

	// Use this for initialization
	void Start () {

		CanClick = true;

		cameraTarget_X = transform.position.x;

		cameraTarget_Last_X = cameraTarget_X;

		tmp_X = 0;
		phaseDrag = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(CanMove==true){
			// Eases the camera 3% of the remaining gap toward cameraTarget_X each frame; at 60 fps
			// a 10-unit gap shrinks to about 1.6 units after one second.
			tmp_X = (transform.position.x - (transform.position.x - cameraTarget_X) * 0.03f);
			transform.position = new Vector3(tmp_X, transform.position.y, transform.position.z);
		}
		if (CanMove == true || Input.GetMouseButtonDown(0))
		{
			Swipe();
		}
		else{
			BackToCentar();
		}
		// A held press resets the idle timer; after 5 seconds without one CanMove turns off and the
		// camera glides back to target.
		if(Input.GetMouseButton(0)){
			Timer = 0f;
			CanMove = true;
		}
		else{
			Timer+=Time.deltaTime;
			if(Timer>5){
				CanMove = false;
			}
		}

		// Keeps the target inside the scene's scroll range every frame, including while a drag is
		// in progress.
		cameraTarget_X = Mathf.Clamp (cameraTarget_X, -50.6f, 44.4f);
	}

	/// <summary>
	/// Syncs the drag state to the current position so a later drag starts from where the camera
	/// is, then steps toward target at 20 units per second.
	/// </summary>
	void BackToCentar(){
		cameraTarget_X = transform.position.x;
		cameraTarget_Last_X = transform.position.x;

		tmp_X = 0;
		fingerStart_X = 0f;
		phaseDrag = false;
		float step = 20 * Time.deltaTime;
		transform.position = Vector3.MoveTowards (transform.position, target.position, step);
	}

	void Swipe(){
		if (Input.GetMouseButtonDown (0) && phaseDrag == false) {
			phaseDrag = true;


			cameraTarget_Last_X = transform.position.x;
			tmp_X = 0;
			fingerStart_X = Input.mousePosition.x;
		}

		if (phaseDrag == true) {
			Razlika = transform.position.x - cameraTarget_X;

			// Finger travel as a fraction of screen width; a full-width drag moves the target by
			// 30 world units.
			dragFraction = (fingerStart_X - Input.mousePosition.x) / Screen.width;

			cameraTarget_X = cameraTarget_Last_X - kolikoWPJeScenaSiroka * kolikoEkranaJeScenaSiroka * dragFraction ;
			// Blocks clicks on objects while dragging so a swipe does not also trigger a tap.
			CanClick = false;
			Debug.Log (phaseDrag);
		}

		if (Input.GetMouseButtonUp (0) && phaseDrag == true) {
			phaseDrag = false;

			// On release the target is held inside a narrower range than the per-frame clamp.
			if (cameraTarget_X < -47.6f) {
				cameraTarget_X = -47.6f;
			}
			if (cameraTarget_X > 40f) {
				cameraTarget_X = 40f;
			}

			CanClick = true;	
		}
	}
}
