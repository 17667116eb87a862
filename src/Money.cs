namespace Stores
{
    /// <summary>
    /// The wallets as the store rewards reach them: coins and diamonds, saved by their managers.
    /// </summary>
    public static class Money
    {
        public static void AddCoins(int amount)
        {
            Managers.Coin.AddCoins(amount);
        }

        public static void AddDiamonds(int amount)
        {
            Managers.DiamantCoins.AddCoins(amount);
        }
    }
}
