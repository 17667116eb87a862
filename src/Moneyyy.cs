using UnityEngine;

/// <summary>
/// Coins a mini-game left under "MoneyCircle"; CoinManager adds them to the wallet and zeroes them.
/// </summary>
public class Moneyyy
{
	public static int Money
	{
		get { return PlayerPrefs.GetInt("MoneyCircle", 0); }
		set { PlayerPrefs.SetInt("MoneyCircle", value); }
	}
}
