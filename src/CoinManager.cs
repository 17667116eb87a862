/*
 * Holds the Coin balance. It stores the balance under the PlayerPrefs key "coins" and shows it on
 * both text displays after every change.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CoinManager : MonoBehaviour, IGameManager {

	public Text coinDisplay;
	public TextMesh coinDisplaySupermarket;
	
	// Trenutno stanje novca u igri
	public int value;
	
	// Status menadzera
	public ManagerStatus status {
		get; private set;
	}
	
	private void Awake() {
		// Citanje vrednosti iz PlayerPrefs. Ako ne postoji value = 50.
		value = PlayerPrefs.GetInt("coins", 50) + Moneyyy.Money;
		coinDisplay.text = value.ToString();
		coinDisplaySupermarket.text = value.ToString ();
		StartCoroutine (JustWaithASec (1f));
	}
	
	public void Startup() {
		// Pokretanje menadzera
		status = ManagerStatus.Started;
	}
	
	// Dodavanje vrednosti u menadzer
	public void AddCoins(int amount) {
		value += amount;
		PlayerPrefs.SetInt("coins", value);
		coinDisplay.text = value.ToString();
		coinDisplaySupermarket.text = value.ToString ();
	}
	
	// Oduzimanje vrednosti drom managera
	public void RemoveCoins(int amount) {
		// No lower bound is enforced; callers compare the balance first, as BuyFood does.
		value -= amount;

		PlayerPrefs.SetInt("coins", value);
		coinDisplay.text = value.ToString();
		coinDisplaySupermarket.text = value.ToString ();
	}

	/// <summary>
	/// After the delay, Picker.CoinsNumber and Moneyyy.Money are zeroed and saved. The +1/-1 pair
	/// then leaves value unchanged but writes it to "coins", which stores the sum taken in Awake.
	/// </summary>
	IEnumerator JustWaithASec(float Time) {
		yield return new WaitForSeconds (Time);
		Picker.CoinsNumber = 0;
		Moneyyy.Money = 0;
		PlayerPrefs.SetInt ("CircleCoins", Picker.CoinsNumber);
		PlayerPrefs.SetInt ("MoneyCircle", Moneyyy.Money);
		AddCoins (1);
		RemoveCoins (1);
	}
}
