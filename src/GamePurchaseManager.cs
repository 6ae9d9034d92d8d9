/*
 * Holds the player's cash, nitro and bought item IDs, installed by GameDataMono and saved through
 * SaveLoadData. Every change to cash or nitro raises a static event and then saves. A refused
 * purchase changes nothing and reports the shortfall through onNotEnough instead. The item
 * overload pays through the price-only overload first, so an item ID is stored only after its
 * price has been taken.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The in-game wallet: cash, nitro and the items bought with cash. Saved by SaveLoadData.
/// </summary>
[Serializable]
public class GamePurchaseManager
{
    public static GamePurchaseManager Instance;

    public int cash;
    public int nitro;
    public List<int> boughtID = new List<int>();

    public delegate void OnPurchase();
    public static event OnPurchase onPurchase;
    public static event OnPurchase onPurchaseNitro;

    public delegate void OnNotEnough(int deltaPrice);
    /// <summary>
    /// Raised with the missing amount when a purchase is refused.
    /// </summary>
    public static event OnNotEnough onNotEnough;

    public bool MakePurchase(int price)
    {
        // A price equal to the cash is accepted and leaves 0. With cash 1000 and price 5000,
        // onNotEnough receives 4000, false is returned and nothing is saved.
        if (cash < price)
        {
            if (onNotEnough != null)
            {
                onNotEnough(price - cash);
            }
            return false;
        }
        cash -= price;
        if (onPurchase != null)
        {
            onPurchase();
        }
        SaveLoadData.SavePurchaser();
        return true;
    }

    /// <summary>
    /// Saves twice on success: once when paying, and again here so the stored ID is included.
    /// </summary>
    public bool MakePurchase(int idItem, int price)
    {
        if (!MakePurchase(price))
        {
            return false;
        }
        // The list is not checked for an existing ID, so buying the same item again adds the ID
        // again; isBoughtID only tests for presence.
        boughtID.Add(idItem);
        SaveLoadData.SavePurchaser();
        return true;
    }

    public bool isBoughtID(int idItem)
    {
        return boughtID.Contains(idItem);
    }

    public int GetCash()
    {
        return cash;
    }

    /// <summary>
    /// Race prizes arrive here, so the same onPurchase listeners that follow purchases also see the
    /// cash go up.
    /// </summary>
    public void GetPrize(int amount)
    {
        cash += amount;
        if (onPurchase != null)
        {
            onPurchase();
        }
        SaveLoadData.SavePurchaser();
    }

    public int GetNitro()
    {
        return nitro;
    }

    public void AddNitro(int count)
    {
        // The count is added as given, without a bound.
        nitro += count;
        if (onPurchaseNitro != null)
        {
            onPurchaseNitro();
        }
        SaveLoadData.SavePurchaser();
    }
}
