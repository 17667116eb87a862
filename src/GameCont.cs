using UnityEngine;
using System.Collections.Generic;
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

/// <summary>
/// Runs a round on the nine GridSpace buttons: the player picks X or O with the side buttons and
/// moves first, the other side answers by itself after a short delay, three in a row wins and a
/// full grid draws. The side panels light up for the side whose turn it is.
/// </summary>
public class GameCont : MonoBehaviour {
	public GridSpace[] spaces;
	public Player playerX;
	public Player playerO;
	public PlayerColor activePlayerColor;
	public PlayerColor inactivePlayerColor;
	public GameObject gameOverPanel;
	public Text gameOverText;
	public float delay = 1f;
	public bool playerMove;

	private string playerSide;
	private string computerSide;
	private int moveCount;
	private static readonly int[,] lines = { {0,1,2}, {3,4,5}, {6,7,8}, {0,3,6}, {1,4,7}, {2,5,8}, {0,4,8}, {2,4,6} };

	void Awake() {
		foreach (GridSpace space in spaces) {
			space.SetGameControllerReference(this);
		}
		RestartGame();
	}

	/// <summary>Escape goes back to scene 9, as the other mini-games do.</summary>
	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel(9);
		}
	}

	/// <summary>The side buttons call this with "X" or "O".</summary>
	public void SetStartingSide(string side) {
		playerSide = side;
		computerSide = side == "X" ? "O" : "X";
		playerX.button.interactable = false;
		playerO.button.interactable = false;
		SetBoardInteractable(true);
		playerMove = true;
		ShowTurn(playerSide);
	}

	public string GetPlayerSide() {
		return playerSide;
	}

	/// <summary>Called after each mark, by GridSpace for the player and by ComputerMove.</summary>
	public void EndTurn() {
		string side = playerMove ? playerSide : computerSide;
		moveCount++;
		if (ThreeInRow(side)) {
			GameOver(side + " wins!");
		} else if (moveCount >= spaces.Length) {
			ShowTurn(null);
			GameOver("Draw!");
		} else {
			playerMove = !playerMove;
			ShowTurn(playerMove ? playerSide : computerSide);
			if (!playerMove) {
				Invoke("ComputerMove", delay);
			}
		}
	}

	void ComputerMove() {
		List<GridSpace> free = new List<GridSpace>();
		foreach (GridSpace space in spaces) {
			if (space.buttonText.text == "") {
				free.Add(space);
			}
		}
		GridSpace pick = free[Random.Range(0, free.Count)];
		pick.buttonText.text = computerSide;
		pick.button.interactable = false;
		EndTurn();
	}

	bool ThreeInRow(string side) {
		for (int i = 0; i < lines.GetLength(0); i++) {
			if (spaces[lines[i, 0]].buttonText.text == side && spaces[lines[i, 1]].buttonText.text == side && spaces[lines[i, 2]].buttonText.text == side) {
				return true;
			}
		}
		return false;
	}

	void GameOver(string result) {
		playerMove = false;
		SetBoardInteractable(false);
		gameOverText.text = result;
		gameOverPanel.SetActive(true);
	}

	public void RestartGame() {
		CancelInvoke();
		moveCount = 0;
		playerMove = false;
		foreach (GridSpace space in spaces) {
			space.buttonText.text = "";
		}
		SetBoardInteractable(false);
		playerX.button.interactable = true;
		playerO.button.interactable = true;
		ShowTurn(null);
		gameOverPanel.SetActive(false);
	}

	void SetBoardInteractable(bool on) {
		foreach (GridSpace space in spaces) {
			space.button.interactable = on;
		}
	}

	void ShowTurn(string side) {
		SetColors(playerX, side == "X");
		SetColors(playerO, side == "O");
	}

	void SetColors(Player player, bool active) {
		PlayerColor colors = active ? activePlayerColor : inactivePlayerColor;
		player.panel.color = colors.panelColor;
		player.text.color = colors.textColor;
	}
}
