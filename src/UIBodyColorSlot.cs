/*
 * A palette button. On enable it finds the palette and the texture shop and shows its own colour.
 * Equip selects that colour, clears the body texture through SetIndex(-1) and stores the choice.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIBodyColorSlot : MonoBehaviour {

    UIBodyColor shop;
    TuningShopManager textureShop;
    
    public int defIndexArray;
    int indexArray;
	void OnEnable()
    {
        shop = (UIBodyColor)FindObjectOfType(typeof(UIBodyColor));
        textureShop = GameObject.Find("TextureShop").GetComponent<TuningShopManager>();
        indexArray = defIndexArray;

        GetComponent<Image>().color = shop.color[indexArray];
        // Pure black is drawn on the button as dark grey.
        if (shop.color[indexArray] == Color.black)
        {
            GetComponent<Image>().color = new Color32( 30, 30, 30, 255);
        }
    }

    public void Equip()
    {
        shop.indexEquiped = indexArray;
        textureShop.SetIndex(-1);
        PlayerPrefs.SetInt(((int)CarManager.Instance.currentCar).ToString() + "_" + shop.name, shop.indexEquiped);
    }
   
}
