/*
 * Turns a vertical mouse or touch drag on this object into scroll messages sent to the
 * GameManagers object. Each move of more than 20 pixels past the anchor sends one up or down
 * scroll and moves the anchor, so pressing at y=100 and dragging to 125 sends one up scroll and
 * re-anchors at 125. Releasing resets the state and sends ZvukSeCuje.
 */
using UnityEngine;

public class TestAge : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	Vector3 firstClick;
	Vector3 SecondClick;
	bool Gore;
	bool Dole;
	float Direction;
	public void OnMouseDown()
	{
		firstClick = Input.mousePosition;
	}

	public void OnMouseDrag()
	{
		Direction = Input.mousePosition.y - firstClick.y ;

		if(Direction>0) 
		{
			Gore=true;
			Dole=false;
		}

		if (Direction<0) 
		{
			Dole=true;
			Gore=false;
		}
		Debug.Log (Direction+"GoreDole");
		if(Gore)
		{
			if(Input.mousePosition.y > firstClick.y + 20)
			{
				GameObject.Find ("GameManagers").SendMessage("UpArrowScroll");
				firstClick = Input.mousePosition;
			}

		}

		if(Dole)
		{
			if (Input.mousePosition.y < firstClick.y - 20) 
			{
				GameObject.Find ("GameManagers").SendMessage("DownArrowScroll");
				firstClick = Input.mousePosition;
			}
		}
	}

	public void OnMouseUp()
	{	Direction = 0;
		firstClick = new Vector3 (0f,0f,0f);
		Dole = false;
		Gore = false;
		GameObject.Find ("GameManagers").SendMessage("ZvukSeCuje");
	}



}
