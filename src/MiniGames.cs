/*
 * Gates entry to the mini-games screen on the player's sleep value. The object's click handler and
 * the OpenMiniButton handler apply the same threshold of 10. Above it, both switch rooms and move
 * the character to PausePosition. At or below it, both briefly show SleepPotion. Close sends the
 * player back to the living room.
 */
using UnityEngine;
using System.Collections;

public class MiniGames : MonoBehaviour {
	public GameObject MiniGamesPanel;
	public Vector3 MaliPoklon;
	public GameObject SleepPotion; 
	// Use this for initialization
	void Start () {
		SleepPotion.SetActive (false);
	}

	public void OnMouseDown()
	{
		if (Managers.Player.sleep.value > 10)
		{
			Managers.Room.gotoMiniGames();
			Managers.Room.Character.transform.position = Managers.Room.PausePosition;
		}
		else if (Managers.Player.sleep.value <= 10) {
			StartCoroutine (DestroySleep (2));
		}
	}

	public void OpenMiniButton() {
		// Unlike OnMouseDown, the button also requires isAwake; with sleep above 10 while asleep,
		// neither branch runs and nothing happens.
		if (Managers.Player.sleep.value > 10 && Managers.Player.isAwake)
		{
			Managers.Room.gotoMiniGames();
			Managers.Room.Character.transform.position = Managers.Room.PausePosition;
		}
		else if (Managers.Player.sleep.value <= 10) {
			StartCoroutine (DestroySleep (2));
		}
		
	}

	/// <summary>
	/// Shows the potion, waits Time seconds (2 from both callers), then hides it again.
	/// </summary>
	IEnumerator DestroySleep (float Time){
		SleepPotion.SetActive (true);
		yield return new WaitForSeconds (Time);
		SleepPotion.SetActive (false);
	}

	public void Close()
	{
		Managers.Room.goToLivingRoom();
	}


}
