/*
 * Handles a tap on the character's right foot. If no panel, bubbles or blocking animation is
 * active and the player is awake, it raises play, plays a kick and sets MikControl.udarac. In the
 * bedroom, it plays a separate awake or sleeping foot animation instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class foottouchl : MonoBehaviour {
	private CharacterSoundPlayer Sound;
	public Text KojaAnimacija;
	/// <summary>
	/// Kick counter passed to the animator as Udarci; starting at -1 makes the first tap produce 0.
	/// </summary>
	public int Brojac;
	public void Start(){
		Brojac = -1;
	}


	public void OnMouseDown()
	{
		
		// Every branch sits inside this check, so taps do nothing while canHit is true.
		if (Managers.Room.canHit == false)
		{
			if (Managers.Room.OdgledaoVideoPanel.activeInHierarchy == false && Managers.Room.PanelHranaWatch.activeInHierarchy == false && Ui.OpenPanel == false && Managers.Level.PoceoLevel== false && Managers.Player.wc.numberTwo == false)
			{
				if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("wc izlazi") == false)
				{
					if (Soap.KOlkoBalonceta == 0)
					{
						if (Ui.OpenPanel == false)
						{
							if (Managers.Room.Age.activeInHierarchy == false && Managers.Level.levelUpCanvas.activeInHierarchy == false && Managers.Room.InterStitial.activeInHierarchy == false 
							    && Managers.Room.Age1==0 && Managers.Player.isAwake == true && Xylophone.IsOpenXyl == false && Managers.Room.Kitchen.activeInHierarchy == false)
							{
								if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("SapunjaSe") == false)
								{
									if (Managers.Room.BedRoom.activeInHierarchy == false && Managers.Room.Presvlacenje1.activeInHierarchy == false)
									{
										Managers.Player.play.IncPlayValue();


										// Cycles 0, 1, 0, 1: from 1 the increment gives 2, which
										// resets to 0.
										Brojac++;
										if (Brojac > 1)
										{
											Brojac = 0;
										}
										Managers.Player.anim.Play("UdaracNogaDesna");
										Managers.Player.anim.SetInteger("Udarci", Brojac);
										MikControl.udarac = true;
										// Each tap restarts the Stop coroutine, so udarac is
										// cleared 5 seconds after the latest tap.
										StopCoroutine("Stop");
										StartCoroutine("Stop");

									}
									else if (Managers.Room.BedRoom.activeInHierarchy == true && Managers.Room.PanelHranaWatch.activeInHierarchy == false
									         && Managers.Level.levelUpCanvas.activeInHierarchy == false && Managers.Player.isAwake == true
									         && Managers.Room.InterStitial.activeInHierarchy == false && Managers.Level.PoceoLevel == false)
									{
										// Awake taps in the bedroom play this animation only,
										// without raising play or advancing the counter.
										Managers.Player.anim.Play("sp udarac noga d");
									}
								}
							}
						}
					}
				}

			}
			// This is checked apart from the awake branch, so a sleeping player in the bedroom
			// gets this animation without the earlier panel, bubble and animation checks.
			if (Managers.Room.BedRoom.activeInHierarchy == true && Managers.Room.PanelHranaWatch.activeInHierarchy == false
			    && Ui.OpenPanel == false && Managers.Level.levelUpCanvas.activeInHierarchy == false && Managers.Player.isAwake == false && Managers.Room.InterStitial.activeInHierarchy == false
			    && Managers.Level.PoceoLevel == false)
			{
				Managers.Player.anim.Play("sp spava noga d");
			}
		}


	}

	IEnumerator Stop()
	{
		// Setting the flag here as well keeps it true when the coroutine is restarted.
		MikControl.udarac = true;
		yield return new WaitForSeconds(5f);
		MikControl.udarac = false;
		Debug.Log("UDaracNogaPocetnaZabrana9");
	}

}
