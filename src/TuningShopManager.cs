/*
 * Runs one tuning shop for the current car. It tracks a previewed item in indexEquiped and the
 * last owned choice in indexSaved, and stores the saved one in PlayerPrefs under the car and the
 * shop object's name. SetIndex updates both indices according to ownership, saves, applies the
 * look through CarManager and calls back into ShopsController so the price panel updates. On
 * disable, the shop sets the saved index again, which drops any preview that was not bought. An
 * index of -1 means no item.
 */
using UnityEngine;
using UnityEngine.UI;

public class TuningShopManager : MonoBehaviour {

    [System.Serializable]
    public class ItemShop
    {
        public int idItem;
        public int price;
        public Sprite slotImg;
        public int indexTexture;
        public int indexRims = -1;
        public Color slotImgColor = Color.white;
    }
    public ShopsController controller;

    public enum TypeShop
    {
        BodyTexture,
        Neon,
        BodyColor
    }
    public ItemShop[] shop;
    public TypeShop type;
    public int indexEquiped;
    public int indexSaved;
    
    UIBodyColor bodyColor;
    /// <summary>
    /// The body colour captured on enable. It restores the paint when the texture is removed and no
    /// palette colour is chosen.
    /// </summary>
    Color defColor;
    private void OnEnable()
    {
        defColor = CarManager.Instance.GetCurrentCar().castomizeCar.bodyColor.GetColor();
        if (PlayerPrefs.HasKey(((int)CarManager.Instance.currentCar).ToString() + "_" + transform.name))
        {
            indexEquiped = PlayerPrefs.GetInt(((int)CarManager.Instance.currentCar).ToString() + "_" + transform.name);
            indexSaved = indexEquiped;
        }
    }


    public void OnDisable()
    {
        SetIndex(indexSaved);
    }
    public void SetIndex(int index)
    {
        // An owned item becomes both equipped and saved, while an item not yet owned is only
        // previewed, so indexSaved still points at the last owned choice.
        if (index >= 0)
        {
            if (GamePurchaseManager.Instance.isBoughtID(shop[index].idItem))
            {
                indexEquiped = index;
                indexSaved = index;
            }
            else
            {
                indexEquiped = index;
            }
        }
        else
        {
            indexEquiped = index;
            indexSaved = index;
        }
        // Example of the key: car number 3 and a shop object named TextureShop give the key
        // 3_TextureShop.
        PlayerPrefs.SetInt(((int)CarManager.Instance.currentCar).ToString() + "_" + transform.name, indexSaved);
        Apply(index);
        controller.Equip((int)type);
    }
    void Apply(int index)
    {
        // In a shop other than neon, -1 removes the texture and restores the paint: the chosen
        // palette colour if there is one, otherwise the colour captured on enable.
        if (index == -1 && type != TypeShop.Neon)
        {
            if (!bodyColor)
            {
                bodyColor = FindObjectOfType<UIBodyColor>();
            }
            if (bodyColor.indexEquiped != -1)
            {
                CarManager.Instance.GetCurrentCar().castomizeCar.bodyColor.SetColor( bodyColor.color[bodyColor.indexEquiped]);
            }
            else
            {
                CarManager.Instance.GetCurrentCar().castomizeCar.bodyColor.SetColor(defColor);
            }
            CarManager.Instance.GetCurrentCar().castomizeCar.indexBodyTexture = - 1;
            CarManager.Instance.OnChangeCastomizeInvoke();
            return;
        }
        switch (type)
        {
            case TuningShopManager.TypeShop.BodyColor:

                break;
            case TypeShop.BodyTexture:
                CarManager.Instance.GetCurrentCar().castomizeCar.bodyColor.SetColor(Color.white);
                CarManager.Instance.GetCurrentCar().castomizeCar.indexBodyTexture = shop[index].indexTexture;
                if (!bodyColor)
                {
                    bodyColor = FindObjectOfType<UIBodyColor>();
                }
                // Only a texture that is kept clears the palette choice; a preview leaves the
                // choice in place so that reverting can restore that colour.
                if (indexEquiped == indexSaved)
                {
                    bodyColor.indexEquiped = -1;
                }
                break;
            case TypeShop.Neon:
                // Index -1 takes the neon off.
                CarManager.Instance.GetCurrentCar().castomizeCar.neonColor.SetColor(index == -1 ? Color.clear : shop[index].slotImgColor);
                break;
        }
        CarManager.Instance.OnChangeCastomizeInvoke();
    }
}
