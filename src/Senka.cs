/*
 * Each frame, Senka1 is hidden while Kitchen or BedRoom is active or the player's base animator
 * layer plays ustaje2 or ustaje 0, and shown otherwise.
 */
using UnityEngine;

public class Senka: MonoBehaviour {
	public GameObject Senka1;

	public Senka()
	{

	}


	void Start () {

	}
	void Update () {

		if (Managers.Room.Kitchen.activeInHierarchy == true || Managers.Room.BedRoom.activeInHierarchy == true) {
			Senka1.SetActive (false);
		}
		else if(Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("ustaje2") || Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("ustaje 0") == true){
			Senka1.SetActive (false);
		}
		else
			Senka1.SetActive (true);
	}
}
