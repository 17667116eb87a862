/*
 * Keeps a diamond count saved in PlayerPrefs under "Diamant", adds amounts stored under two other
 * keys on Awake, and shows each change on both text displays.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiamantManager : MonoBehaviour, IGameManager {
	public Text coinDisplay;
	public TextMesh coinDisplaySupermarket;
	public int value;

	public ManagerStatus status { get; private set; }

	void Awake() {
		value = PlayerPrefs.GetInt("Diamant", 20);
		// AddCoins saves the merged total, so the two displays must be assigned before Awake.
		AddCoins(PlayerPrefs.GetInt("DiamantMini", 0) + PlayerPrefs.GetInt("DiamantMiniPticica", 0));

		coinDisplay.text = value.ToString ();
		coinDisplaySupermarket.text = value.ToString ();
		// Cleared after merging so the next Awake does not add them again.
		PlayerPrefs.SetInt("DiamantMini", 0);
		PlayerPrefs.SetInt("DiamantMiniPticica", 0);
	}

	public void Startup() {
		status = ManagerStatus.Started;
	}

	public void AddCoins(int amount) {
		value += amount;
		PlayerPrefs.SetInt ("Diamant", value);
		coinDisplay.text = value.ToString ();
		coinDisplaySupermarket.text = value.ToString ();
	}

	public void RemoveCoins(int amount) {

		value -= amount;
		PlayerPrefs.SetInt ("Diamant", value);
		coinDisplay.text = value.ToString ();
		coinDisplaySupermarket.text = value.ToString ();

	}
}
