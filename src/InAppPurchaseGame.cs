using UnityEngine;

/// <summary>
/// Coin packs sold in the store. Coins are added only when the store reports the purchase paid.
/// </summary>
public class InAppPurchaseGame
{
    public void Buy10000Coins()
    {
        BuyCoins("coins10000", 10000);
    }

    public void Buy20000Coins()
    {
        BuyCoins("coins20000", 20000);
    }

    public void Buy30000Coins()
    {
        BuyCoins("coins30000", 30000);
    }

    void BuyCoins(string productId, int coins)
    {
        if (Store.Purchase(productId))
        {
            PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + coins);
        }
    }
}
