/*
 * Coordinates two tuning shops and one price panel. Switching to one shop reverts the other shop
 * to its saved item. Equip shows the price while the previewed item differs from the saved one,
 * and Buy pays for the previewed item and makes it the saved one.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShopsController : MonoBehaviour
{
    public TuningShopManager[] shops;
    int currentActive;

    public Text price;

    void SetActiveShop(int cur)
    {
        // Shop index 0 reverts shop 1, and any other index reverts shop 0, so exactly two shops
        // are handled.
        if (cur == 0)
        {
            if (shops[1].indexSaved != shops[1].indexEquiped)
            { 
                shops[1].SetIndex(shops[1].indexSaved);
            }
        }
        else
        {
            if (shops[0].indexSaved != shops[0].indexEquiped)
            { 
                shops[0].SetIndex(shops[0].indexSaved);
            }
        }
        currentActive = cur; 
    }

    public void Equip(int shopIndex)
    {
		SetActiveShop (shopIndex);
        if (CurShop().indexSaved != CurShop().indexEquiped)
            {
                price.transform.parent.gameObject.SetActive(true);
                price.text = "$" + CurShop().shop[CurShop().indexEquiped].price;
            }
            else if( price.transform.parent.gameObject.active)
            {
               // Hides the price panel by sending a message, so an object with no EnableOut
               // receiver raises no error.
               price.transform.parent.gameObject.SendMessage("EnableOut", SendMessageOptions.DontRequireReceiver);
            }
    }
    public void Buy()
    {
        if (GamePurchaseManager.Instance.MakePurchase(CurShop().shop[CurShop().indexEquiped].idItem, CurShop().shop[CurShop().indexEquiped].price))
        {
            CurShop().indexSaved = CurShop().indexEquiped;
            price.transform.parent.gameObject.SendMessage("EnableOut", SendMessageOptions.DontRequireReceiver);
        }
    }
    TuningShopManager CurShop()
    {
        return shops[currentActive];
    }
}
