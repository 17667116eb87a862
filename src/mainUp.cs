/*
 * Slides the object along MoveVector on a sine curve while Expand is set, halts near the sine's
 * peak, and snaps it back to the slide's start once Retract is set.
 */
using UnityEngine;

public class mainUp : MonoBehaviour
{
	public Vector3 MoveVector = Vector3.up;
	public float MoveRange = 2.0f;
	public float MoveSpeed = 0.5f;

	public bool Expand;
	public bool Retract;

	bool work;

	mainUp _mainUp;
	float time;
	Vector3 startPosition;

	void Start ()
	{
		_mainUp = this;
		startPosition = _mainUp.transform.position;
		time = Time.timeSinceLevelLoad;
	}


	void Update ()
	{
		if (Expand) {
			if (work == false) {
				work = true;
				startPosition = _mainUp.transform.position;
				time = Time.timeSinceLevelLoad;
			}
			_mainUp.transform.position = startPosition + MoveVector * MoveRange * Mathf.Sin ((Time.timeSinceLevelLoad - time) * MoveSpeed);
		}
			
		// This test leaves out MoveSpeed, so it passes after about 1.37 s at any speed; at the
		// default 0.5 the object is then about 1.27 units out.
		if (Mathf.Sin (Time.timeSinceLevelLoad - time) > 0.98f) {
			Expand = false;
			work = false;
		}
			
		if (Retract) {
			if (work == false) {
				work = true;
				time = Time.timeSinceLevelLoad;
			}
			Retract = false;
			work = false;
			_mainUp.transform.position = startPosition;
		}


	}
}
