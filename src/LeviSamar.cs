/*
 * While the mouse drags over this object, plays an animation on the player if awake and
 * PlayGuitar.isOpen is false.
 */
using UnityEngine;

public class LeviSamar : MonoBehaviour {

	/********************/
	/* Public Attribute */
	/********************/
	public GameObject SoapClones;

	/////////////////////// LEVI SAMAR /////////////////////////

	public void OnMouseDrag () {
		if (Managers.Player.isAwake && PlayGuitar.isOpen == false) {
			Managers.Player.anim.Play("5_21_kad_se_udari_na_levo_N");
		}
	}
}
