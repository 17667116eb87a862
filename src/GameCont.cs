using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Player {
	public Image panel;
	public Text text;
	public Button button;
}

[System.Serializable]
public class PlayerColor {
	public Color panelColor;
	public Color textColor;
}



public class GridSpace : MonoBehaviour {
	public Button button;
	public Text buttonText;
	public AudioSource zvukKlik;
	public AudioClip Muzika;
	private GameCont Gamecontroller;

	public void SetSpace() {
		// Clicks are ignored unless the controller reports it is the player's move.
		if (Gamecontroller.playerMove) {
			zvukKlik.clip = Muzika;
			zvukKlik.Play();
			buttonText.text = Gamecontroller.GetPlayerSide ();
			// The square is disabled after it is marked, so it cannot be played twice.
			button.interactable = false;
			Gamecontroller.EndTurn();
		}
		
	}

	/// <summary>
	/// This must be called before SetSpace runs, because SetSpace reads the controller with no null
	/// check.
	/// </summary>
	public void SetGameControllerReference(GameCont controller) {
		Gamecontroller = controller;
	}
	

}
