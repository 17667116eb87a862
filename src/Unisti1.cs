/*
 * Destroys any traffic, coin or diamond entering its trigger. Other tags are ignored.
 */
using UnityEngine;

public class Unisti1 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void OnTriggerEnter2D (Collider2D other)
	{
		if(other.gameObject.tag=="protivnik" || other.gameObject.tag=="novac" || other.gameObject.tag=="diamant")
		{
			Destroy(other.gameObject);

		}
		
		
	}
}
