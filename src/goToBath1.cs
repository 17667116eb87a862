/*
 * Defines a component whose only member, Start, is empty.
 */
using UnityEngine;

public class goToBath1 : MonoBehaviour {

	void Start () {
	
	}
	}
