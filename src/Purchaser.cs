/*
 * Awake registers each product ID with Store together with a decimal price, then reads the local
 * price strings back. A Buy method passes its ID to Store.Purchase, with OnPaid and OnFailed as
 * the callbacks. OnPaid pays by the shape of the ID: the no-ads product sets a saved flag and
 * hides the banner. Every other ID is read as a "coins" or "diamonds" prefix followed by the
 * amount, which goes to the matching wallet and then to the Ui purchase panel.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The store side of the shop, on the "Ads" object: lists the eleven products with the store,
/// asks the store for a purchase when a shop button sends BuyNonConsumable_N, and pays what the
/// product is named after once the store reports it paid. Product 5 removes the ads.
/// </summary>
public class Purchaser : MonoBehaviour {

	/// <summary>
	/// These IDs are public static and not readonly, and OnPaid parses the amount out of them, so
	/// each one except noads must stay a "coins" or "diamonds" prefix followed by digits.
	/// </summary>
	public static string kProductIDNonConsumable_1 = "coins1000";
	public static string kProductIDNonConsumable_2 = "coins2000";
	public static string kProductIDNonConsumable_3 = "coins4000";
	public static string kProductIDNonConsumable_4 = "coins5000";
	public static string kProductIDNonConsumable_5 = "noads";
	public static string kProductIDNonConsumable_6 = "coins10000";
	public static string kProductIDNonConsumable_7 = "diamonds1000";
	public static string kProductIDNonConsumable_8 = "diamonds2000";
	public static string kProductIDNonConsumable_9 = "diamonds4000";
	public static string kProductIDNonConsumable_10 = "diamonds5000";
	public static string kProductIDNonConsumable_11 = "diamonds10000";

	/// <summary>
	/// OsveziCene fills these, and Awake calls it after registering the products.
	/// </summary>
	public static string kProductIDNonConsumable_localPrice_1 = "";
	public static string kProductIDNonConsumable_localPrice_2 = "";
	public static string kProductIDNonConsumable_localPrice_3 = "";
	public static string kProductIDNonConsumable_localPrice_4 = "";
	public static string kProductIDNonConsumable_localPrice_5 = "";
	public static string kProductIDNonConsumable_localPrice_6 = "";
	public static string kProductIDNonConsumable_localPrice_7 = "";
	public static string kProductIDNonConsumable_localPrice_8 = "";
	public static string kProductIDNonConsumable_localPrice_9 = "";
	public static string kProductIDNonConsumable_localPrice_10 = "";
	public static string kProductIDNonConsumable_localPrice_11 = "";

	void Awake() {
		// OsveziCene runs only after all the products are added, because it reads every one of
		// them back from Store.
		Store.AddProduct(kProductIDNonConsumable_1, 0.99m);
		Store.AddProduct(kProductIDNonConsumable_2, 1.99m);
		Store.AddProduct(kProductIDNonConsumable_3, 3.99m);
		Store.AddProduct(kProductIDNonConsumable_4, 4.99m);
		Store.AddProduct(kProductIDNonConsumable_5, 2.99m);
		Store.AddProduct(kProductIDNonConsumable_6, 9.99m);
		Store.AddProduct(kProductIDNonConsumable_7, 0.99m);
		Store.AddProduct(kProductIDNonConsumable_8, 1.99m);
		Store.AddProduct(kProductIDNonConsumable_9, 3.99m);
		Store.AddProduct(kProductIDNonConsumable_10, 4.99m);
		Store.AddProduct(kProductIDNonConsumable_11, 9.99m);
		OsveziCene();
	}

	/// <summary>
	/// Writes the store's local prices into the price strings the shop labels show.
	/// </summary>
	public void OsveziCene() {
		kProductIDNonConsumable_localPrice_1 = Store.GetProduct(kProductIDNonConsumable_1).localizedPriceString;
		kProductIDNonConsumable_localPrice_2 = Store.GetProduct(kProductIDNonConsumable_2).localizedPriceString;
		kProductIDNonConsumable_localPrice_3 = Store.GetProduct(kProductIDNonConsumable_3).localizedPriceString;
		kProductIDNonConsumable_localPrice_4 = Store.GetProduct(kProductIDNonConsumable_4).localizedPriceString;
		kProductIDNonConsumable_localPrice_5 = Store.GetProduct(kProductIDNonConsumable_5).localizedPriceString;
		kProductIDNonConsumable_localPrice_6 = Store.GetProduct(kProductIDNonConsumable_6).localizedPriceString;
		kProductIDNonConsumable_localPrice_7 = Store.GetProduct(kProductIDNonConsumable_7).localizedPriceString;
		kProductIDNonConsumable_localPrice_8 = Store.GetProduct(kProductIDNonConsumable_8).localizedPriceString;
		kProductIDNonConsumable_localPrice_9 = Store.GetProduct(kProductIDNonConsumable_9).localizedPriceString;
		kProductIDNonConsumable_localPrice_10 = Store.GetProduct(kProductIDNonConsumable_10).localizedPriceString;
		kProductIDNonConsumable_localPrice_11 = Store.GetProduct(kProductIDNonConsumable_11).localizedPriceString;
	}

	public void BuyNonConsumable_1() { BuyProductID(kProductIDNonConsumable_1); }
	public void BuyNonConsumable_2() { BuyProductID(kProductIDNonConsumable_2); }
	public void BuyNonConsumable_3() { BuyProductID(kProductIDNonConsumable_3); }
	public void BuyNonConsumable_4() { BuyProductID(kProductIDNonConsumable_4); }
	public void BuyNonConsumable_5() { BuyProductID(kProductIDNonConsumable_5); }
	public void BuyNonConsumable_6() { BuyProductID(kProductIDNonConsumable_6); }
	public void BuyNonConsumable_7() { BuyProductID(kProductIDNonConsumable_7); }
	public void BuyNonConsumable_8() { BuyProductID(kProductIDNonConsumable_8); }
	public void BuyNonConsumable_9() { BuyProductID(kProductIDNonConsumable_9); }
	public void BuyNonConsumable_10() { BuyProductID(kProductIDNonConsumable_10); }
	public void BuyNonConsumable_11() { BuyProductID(kProductIDNonConsumable_11); }

	private void BuyProductID(string productId) {
		Store.Purchase(productId, OnPaid, OnFailed);
	}

	private void OnPaid(Product product) {
		string id = product.id;
		// noads returns before the amount is parsed, because its ID carries no number; the flag is
		// saved to PlayerPrefs, and adsUnity gets both the flag and a HideBanner call.
		if (id == kProductIDNonConsumable_5) {
			PlayerPrefs.SetInt("no_ads", 1);
			PlayerPrefs.Save();
			adsUnity.No_ads = 1;
			adsUnity.HideBanner();
			return;
		}
		// The prefix length picks the digits: "coins" has 5 letters and "diamonds" 8, so
		// "coins2000" gives 2000 and "diamonds4000" gives 4000. Any ID that does not start with
		// "coins" is cut after 8 characters, and int.Parse throws FormatException if what remains
		// is not a number.
		int amount = int.Parse(id.Substring(id.StartsWith("coins") ? 5 : 8));
		if (id.StartsWith("coins")) {
			Managers.Coin.AddCoins(amount);
		} else {
			Managers.DiamantCoins.AddCoins(amount);
		}
		// The save comes after the wallet is credited, and Ui.KolkoPare is set before KupioInap
		// runs on the first Ui found in the scene.
		PlayerPrefs.Save();
		Ui.KolkoPare = amount.ToString();
		FindObjectOfType<Ui>().KupioInap();
	}

	/// <summary>
	/// A failed purchase is only logged, and the wallets and the no-ads flag stay as they were.
	/// </summary>
	private void OnFailed(string productId, string reason) {
		Debug.Log("Purchase of " + productId + " failed: " + reason);
	}
}
