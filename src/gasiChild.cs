/*
 * Three button handlers, one each for the kitchen, bedroom and wardrobe. Each marks its room as
 * clicked in Managers.Room, hides that room's icon and resets its item count in Managers.Level to
 * zero.
 */
using UnityEngine;

public class gasiChild : MonoBehaviour {

	public void GasiStvariKujna(){
		Managers.Room.KliknuKujna = true;
		Managers.Level.KujnaCetka.SetActive (false);
		Managers.Level.StvariKujna = 0;
	}
	public void GasiStvariSpavaca(){
		Managers.Room.KliknuSpavaca = true;
		Managers.Level.SpavacaCetka.SetActive (false);
		Managers.Level.StvariSpavaca = 0;

	}
	public void GasiGarderobu(){
		Managers.Room.KliknuPresvlacenje = true;;
		Managers.Level.WarderobeIcon.SetActive (false);
		Managers.Level.Garderoba = 0;

	}
}
