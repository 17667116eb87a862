namespace Stores
{
    /// <summary>
    /// A store product as IAPsynolin.BuyItems reads it: its product ID.
    /// </summary>
    public class ShopItem
    {
        public string _prodId;
    }
}

namespace Stores.ProductData
{
}
