/*
 * Tapping this object shows the Mops object and plays its sound. This happens only while the
 * player is awake and no panel, level-up screen or interstitial is open. One second later the pet
 * and window animations start. vecKucao stays true for about 2.1 s after the tap.
 */
using System.Collections;
using UnityEngine;

public class openMops : MonoBehaviour {
	public AudioSource AudSrc;
	public Animator MopsProzor;
	private bool vecKucao;


	void OnMouseDown()
	{
		if (!Managers.Arrangement.isActiveArrangment && !Ui.OpenPanel && !Managers.Room.NapitakSpavanje.activeInHierarchy && !Managers.Room.Pare21Panel.activeInHierarchy && Managers.Player.isAwake && !Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Room.InterStitial.activeInHierarchy)
    {
			StartCoroutine ("Start1");
			Managers.Room.Mops.SetActive(true);
			AudSrc.Play ();
			vecKucao = true;

		}
		
	}
	
	IEnumerator Start1()
	{
		yield return new WaitForSeconds (1f);
		Managers.Player.anim.Play ("sp mops iddle");
		MopsProzor.Play("animacija");
		yield return new WaitForSeconds (1.1f);
		vecKucao = false;

	}



	
}
