using UnityEngine;

/// <summary>
/// Coins the mini-games left under their keys (clocks "ukupnoCoinsClocks", cars "dodajNovac", draw lines
/// "DrawPare"); CoinManager adds them to the wallet and zeroes them.
/// </summary>
public class Moneyyy
{
	public static int Money
	{
		get { return PlayerPrefs.GetInt("ukupnoCoinsClocks", 0) + PlayerPrefs.GetInt("dodajNovac", 0) + PlayerPrefs.GetInt("DrawPare", 0); }
		set { PlayerPrefs.SetInt("ukupnoCoinsClocks", value); PlayerPrefs.SetInt("dodajNovac", 0); PlayerPrefs.SetInt("DrawPare", 0); }
	}
}
