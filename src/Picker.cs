using UnityEngine;

/// <summary>
/// Coins a mini-game left under "CircleCoins"; CoinManager zeroes them.
/// </summary>
public class Picker
{
	public static int CoinsNumber
	{
		get { return PlayerPrefs.GetInt("CircleCoins", 0); }
		set { PlayerPrefs.SetInt("CircleCoins", value); }
	}
}
