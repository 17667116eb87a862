// Stand-in for the app store behind UnityEngine.Purchasing (a billing service, not rebuilt): it
// lists the products it is given with a local price, and answers every purchase as unpaid. Only a
// test's own call to PayForTest makes it pay.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine.Purchasing
{
	public class Product
	{
		public string id;
		public string localizedPriceString;
	}

	public static class Store
	{
		static readonly Dictionary<string, Product> products = new Dictionary<string, Product>();
		static bool pays;

		/// <summary>Tests only: the store pays (or stops paying) for the purchases that follow.</summary>
		public static void PayForTest(bool pay) { pays = pay; }

		/// <summary>Lists a product with its price in US dollars; the store shows it as its local price.</summary>
		public static void AddProduct(string id, decimal priceUsd)
		{
			products[id] = new Product { id = id, localizedPriceString = "$" + priceUsd.ToString("0.00", CultureInfo.InvariantCulture) };
		}

		public static Product GetProduct(string id) { Product p; return products.TryGetValue(id, out p) ? p : null; }

		/// <summary>Asks for a purchase: paid calls onPaid, unpaid calls onFailed with the reason.</summary>
		public static void Purchase(string id, Action<Product> onPaid, Action<string, string> onFailed)
		{
			var p = GetProduct(id);
			Console.WriteLine("[store] purchase " + id);
			if (p == null) onFailed(id, "ProductUnavailable");
			else if (!pays) onFailed(id, "PaymentDeclined");
			else onPaid(p);
		}
	}
}
