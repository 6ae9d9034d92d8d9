/*
 * Builds a four-slot garage by hand and drives it through its buttons. The tests cover buying with
 * cash and by ad, the locked-car label, and the order of class products shown on swipes. Saved car
 * data is read back fresh to prove purchases were written, not only held in memory.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using Car = CarManager.PlayerCar;

/// <summary>Job 17: the garage.</summary>
public class GarageTests : WorldTest
{
    UIChangeCar garage;
    Text lockText;

    /// <summary>
    /// Wraps the given objects in a new parent. The order of children follows the argument order,
    /// so nested calls build a fixed hierarchy.
    /// </summary>
    static GameObject Box(params GameObject[] children)
    {
        GameObject box = new GameObject("Box");
        foreach (GameObject child in children)
            child.transform.SetParent(box.transform);
        return box;
    }

    /// <summary>
    /// The car instances all share one mesh object with an Animator. The labels for the price and
    /// the lock are kept, so tests can read what the garage writes into them.
    /// </summary>
    void OpenGarage()
    {
        Launch();
        lockText = Label();
        GameObject mesh = Box();
        mesh.AddComponent<Animator>();
        garage = Make<UIChangeCar>("Garage", g =>
        {
            g.allCars = new UIChangeCar.Car[4];
            for (int i = 0; i < 4; i++)
            {
                // With i % 3 the four slots hold cars 0, 1, 2 and then car 0 again.
                g.allCars[i] = new UIChangeCar.Car { meshCar = mesh, nameCar = (Car)(i % 3) };
                // uiRect is filled in place, not allocated here, so the component must already
                // hold at least four entries.
                g.uiRect[i] = new UIChangeCar.UICar { slotImage = Box().AddComponent<Image>(), priceText = Label(), lockedRect = Box(), selectRect = Box(), selectCurrentRect = Box() };
            }
            g.boughtCarRect = g.unlockAdsCarRect = Box();
            g.buingCarRect = Box(Box(), Box(Box(), Label().gameObject));
            g.lockedCarRect = Box(Box(), lockText.gameObject);
            g.positionInitCar = Box().transform;
            g.buyClassCarIAP = Box().AddComponent<IAPButton>();
            g.buyClassCarIAP2 = Box().AddComponent<IAPButton>();
        });
    }

    static bool SavedAsBought(Car car)
    {
        // Clearing the instance makes LoadCar rebuild it from saved data, so the answer reflects
        // what was written.
        CarManager.Instance = null;
        SaveLoadData.LoadCar();
        return CarManager.Instance[car].isBought;
    }

    [Fact]
    public void ACarIsBoughtWithEnoughCashOrByAnAdAndBecomesCurrent()
    {
        OpenGarage();
        // The first BuyCar must fail. The final 0 then means the cash before the 4000 prize plus
        // 4000 equals the 5000 price exactly.
        Assert.Equal("$ 5000", garage.uiRect[1].priceText.text);
        garage.ChangeCar(1);
        garage.BuyCar();
        Assert.False(CarManager.Instance[Car.Formula_One].isBought);
        GamePurchaseManager.Instance.GetPrize(4000);
        garage.BuyCar();
        Assert.Equal(0, GamePurchaseManager.Instance.GetCash());

        garage.ChangeCar(2);
        Assert.True(garage.unlockAdsCarRect.activeSelf);
        // Car index 2 is offered by ad. Taking it both buys it and makes it the current car.
        garage.GetCarByAds();
        Assert.Equal(Car.Mini_Copper, CarManager.Instance.currentCar);
        Assert.True(SavedAsBought(Car.Mini_Copper) && CarManager.Instance[Car.Formula_One].isBought);
    }

    [Fact]
    public void ALockedCarNamesItsChapterAndOnlyThePurchaseCallbackUnlocksTheClass()
    {
        OpenGarage();
        CarManager.Instance[Car.Formula_One].isOpened = false;
        garage.ChangeCar(1);
        Assert.Equal("Complete chapter 2", lockText.text);
        // Closing the garage takes the previewed car away.
        World.Run(1.5f);
        garage.gameObject.SetActive(false);
        Assert.False(garage.allCars[1].initCar);
        garage.gameObject.SetActive(true);
        // Five swipes with VIP listed twice show that swiping past the last class stays on VIP.
        foreach (string product in new[] { "class_b", "class_c", "class_d", "class_vip", "class_vip" })
        {
            garage.SendMessage("RightSwipe");
            Assert.Equal(product, garage.buyClassCarIAP2.productId);
        }
        Assert.Equal(CarManager.ClassCar.VIP, garage.currentClass);

        // Starting the store purchase alone buys nothing. Only the purchase callback on the next
        // line marks the class as bought.
        garage.buyClassCarIAP.PurchaseProduct();
        Assert.False(CarManager.Instance[Car.Formula_One].isBought);
        garage.IAP_buyAllCarInClass();
        Assert.True(SavedAsBought(Car.Formula_One));
    }
}
