/*
 * Sends Create to the object named MainManager whenever traffic, a coin or a diamond enters.
 */
using UnityEngine;

public class Udarac : MonoBehaviour {

	public void OnTriggerEnter2D (Collider2D other)
	{	
		if(other.gameObject.tag=="protivnik" || other.gameObject.tag=="novac" || other.gameObject.tag=="diamant")
		{
			GameObject.Find("MainManager").SendMessage("Create");
		}
	}


}
