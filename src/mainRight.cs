/*
 * Works like the left mover but slides against MoveVector at a slower default speed, halting when
 * the sine passes 0.97 and snapping back to the slide's start on Retract.
 */
using UnityEngine;

public class mainRight : MonoBehaviour
{
	public Vector3 MoveVector = Vector3.up;
	public float MoveRange = 2.0f;
	public float MoveSpeed = 0.5f;

	public bool Expand;
	public bool Retract;

	bool work;

	mainRight _mainRight;
	float time;
	Vector3 startPosition;

	void Start ()
	{
		_mainRight = this;
		startPosition = _mainRight.transform.position;
		time = Time.timeSinceLevelLoad;
	}


	void Update ()
	{
		if (Expand) {
			if (work == false) {
				work = true;
				startPosition = _mainRight.transform.position;
				time = Time.timeSinceLevelLoad;
			}
			// Subtracting sends the object the opposite way from MoveVector.
			_mainRight.transform.position = startPosition - MoveVector * MoveRange * Mathf.Sin ((Time.timeSinceLevelLoad - time) * MoveSpeed);
		}
			
		// At the default MoveSpeed of 0.5 the sine passes 0.97 after about 2.65 s, about 1.94
		// units out.
		if (Mathf.Sin ((Time.timeSinceLevelLoad - time) * MoveSpeed) > 0.97f) {
			Expand = false;
			work = false;
		}
			
		if (Retract) {
			Expand = false;
			if (work == false) {
				work = true;
				time = Time.timeSinceLevelLoad;
			}
			Retract = false;
			work = false;
			_mainRight.transform.position = startPosition;
		}


	}
}
