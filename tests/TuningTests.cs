/*
 * Checks the tuning shops against Launch's 1000 cash and first car. OpenShop builds a
 * ShopsController whose price label sits inside a hidden panel, two TuningShopManagers that each
 * sell items for 300 with texture 4 and 2000 with texture 5, and a red and black body colour
 * palette. It returns the current car's castomizeCar record, which the shops write to.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 18: tuning.</summary>
public class TuningTests : WorldTest
{
    ShopsController shops;
    TuningShopManager textures;
    Text price;

    CarManager.CastomizeCar OpenShop()
    {
        Launch();
        price = Label();
        price.transform.SetParent(Hidden("PricePanel").transform);
        shops = Make<ShopsController>("Shops", s => s.price = price);
        textures = Shop("TextureShop");
        shops.shops = new[] { textures, Shop("NeonShop") };
        Make<UIBodyColor>("BodyColor", c => c.color = new[] { new Color(1, 0, 0), Color.black });
        return CarManager.Instance.GetCurrentCar().castomizeCar;
    }

    TuningShopManager Shop(string name)
    {
        return Make<TuningShopManager>(name, t =>
        {
            t.controller = shops;
            // -1 means nothing is equipped or saved yet.
            t.indexEquiped = t.indexSaved = -1;
            t.shop = new[] { new TuningShopManager.ItemShop { idItem = 1, price = 300, indexTexture = 4 }, new TuningShopManager.ItemShop { idItem = 2, price = 2000, indexTexture = 5 } };
        });
    }

    [Fact]
    public void APreviewShowsItsPriceBuyKeepsItAndLeavingRevertsTheRest()
    {
        CarManager.CastomizeCar car = OpenShop();
        // Previewing item 0 shows its price and puts texture 4 on the car.
        textures.SetIndex(0);
        Assert.Equal("$300", price.text);
        // Buying the 300 item leaves 700 cash.
        shops.Buy();

        textures.SetIndex(1);
        Assert.Equal("$2000", price.text);
        Assert.Equal(5, car.indexBodyTexture);
        // A 2000 buy with 700 cash is not expected to go through: the cash stays at 700 and
        // leaving reverts the texture to 4.
        shops.Buy();
        // Deactivating a shop counts as leaving it, which brings back the last bought texture.
        textures.gameObject.SetActive(false);
        Assert.Equal(4, car.indexBodyTexture);
        Assert.Equal(700, GamePurchaseManager.Instance.GetCash());

        // Leaving the neon shop with no neon bought takes the neon off, not the texture.
        shops.shops[1].type = TuningShopManager.TypeShop.Neon;
        shops.shops[1].gameObject.SetActive(false);
        Assert.Equal(4, car.indexBodyTexture);
        Assert.Equal(Color.clear, car.neonColor.GetColor());
    }

    [Fact]
    public void AColourSlotPaintsTheBodyAndDropsTheTexture()
    {
        CarManager.CastomizeCar car = OpenShop();
        // The car starts with texture 4, so the test can show that painting removes it.
        car.indexBodyTexture = 4;
        GameObject slot = Hidden("Slot");
        slot.AddComponent<Image>();
        // defIndexArray 1 picks black from the palette of red and black.
        slot.AddComponent<UIBodyColorSlot>().defIndexArray = 1;
        slot.SetActive(true);
        // SendMessage calls the slot's Equip method by name.
        slot.SendMessage("Equip");
        Assert.Equal(Color.black, car.bodyColor.GetColor());
        Assert.Equal(-1, car.indexBodyTexture);
        // The chosen palette index 1 is saved under "0_BodyColor".
        Assert.Equal(1, PlayerPrefs.GetInt("0_BodyColor"));
    }

    [Fact]
    public void ColourIsHiddenForFlipFlopAndFormulaOneAndNeonFadedForVip()
    {
        Launch();
        // Car 2 is made VIP; cars 0 and 1 stay class A.
        CarManager.Instance.cars[2].classCar = CarManager.ClassCar.VIP;
        GameObject panel = Hidden("Tuning"), plane = Hidden("HideColour");
        CanvasGroup neon = panel.AddComponent<UIDisableNeon>().btnNeon = panel.AddComponent<CanvasGroup>();
        panel.AddComponent<UIDisableBodyColor>().hidePlane = plane;
        for (int i = 0; i < 3; i++)
        {
            CarManager.Instance.currentCar = (CarManager.PlayerCar)i;
            panel.SetActive(true);
            // For cars 0 and 1 the hide plane shows and the neon button stays usable; for the VIP
            // car the plane stays hidden and the neon fades to 0.2 and stops taking clicks.
            Assert.Equal(i < 2, plane.activeSelf);
            Assert.Equal(i < 2, neon.interactable);
            Assert.Equal(i < 2 ? 1 : 0.2f, neon.alpha);
            // Deactivating the panel lets the next SetActive(true) run the checks again for the
            // next car.
            panel.SetActive(false);
        }
    }
}
