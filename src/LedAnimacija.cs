/*
 * Holds an Animator reference, Led; the class defines no behaviour.
 */
using UnityEngine;

public class LedAnimacija : MonoBehaviour {

	public Animator Led;

}
