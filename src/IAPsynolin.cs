/*
 * Grants in-game currency after a store purchase by matching a ShopItem's product id against fixed
 * id strings. Coin and diamond packs go through Money, energy packs raise three meters on
 * Managers.Player, and kiksi packs add to a counter on Managers.Room. Each kind comes in a small,
 * mid and big tier, matching the suffixes 1, 2 and 3 of the ids.
 */
using UnityEngine.Purchasing;
using UnityEngine;
using Stores;

class IAPsynolin
{
    public IAPsynolin()
    { }

    //money abilities
    const int smallCoins = 15000;
    /// <summary>
    /// Together with smallCoins above, these three tiers line up with coins1, coins2 and coins3 in
    /// BuyItems, and the same pattern holds for the diamond, energy and Kixes groups below.
    /// </summary>
    const int midCoins = 25000;
    const int bigCoins = 50000;

    const int smallDiamonds = 15;
    const int midDiamonds = 30;
    const int bigDiamonds = 50;

    const int smallEnergy = 30;
    const int midEnergy = 90;
    const int bigEnergy = 150;

    const int smallKixes = 15;
    const int midKixes = 30;
    const int bigKixes = 50;

    //this functions are the core thingy that when engaged, adds the money abilities
    public static void BuyItems(ShopItem item)
    {
        // Matching is exact and case-sensitive, so an id not listed here falls through the switch,
        // grants nothing and raises no error.
        switch (item._prodId)
        {
            case "1g1.banana.coins1":
                Money.AddCoins(smallCoins); break;
            case "1g1.banana.coins2":
                Money.AddCoins(midCoins); break;
            case "1g1.banana.coins3":
                Money.AddCoins(bigCoins); break;

            case "1g1.banana.diamonds1":
                Money.AddDiamonds(smallDiamonds); break;
            case "1g1.banana.diamonds2":
                Money.AddDiamonds(midDiamonds); break;
            case "1g1.banana.diamonds3":
                Money.AddDiamonds(bigDiamonds); break;

            case "1g1.banana.energy1":
                // Each energy pack adds the same amount to all three objects: play through
                // AddValue, eat through IncEatValue and wc through IncWCValue. For example,
                // energy2 gives +90 to each.
                Managers.Player.play.AddValue(smallEnergy);
                Managers.Player.eat.IncEatValue(smallEnergy);
                Managers.Player.wc.IncWCValue(smallEnergy); break;
            case "1g1.banana.energy2":
                Managers.Player.play.AddValue(midEnergy);
                Managers.Player.eat.IncEatValue(midEnergy);
                Managers.Player.wc.IncWCValue(midEnergy); break;
            case "1g1.banana.energy3":
                Managers.Player.play.AddValue(bigEnergy);
                Managers.Player.eat.IncEatValue(bigEnergy);
                Managers.Player.wc.IncWCValue(bigEnergy); break;

            case "1g1.banana.kiksi1":
                // The kiksi cases add the literals 15, 30 and 50 directly to
                // Managers.Room.BrojkixesaUKasici. These are the same values as smallKixes,
                // midKixes and bigKixes.
                Managers.Room.BrojkixesaUKasici += 15; break;
            case "1g1.banana.kiksi2":
                Managers.Room.BrojkixesaUKasici += 30; break;
            case "1g1.banana.kiksi3":
                Managers.Room.BrojkixesaUKasici += 50; break;
        }
    }

}
