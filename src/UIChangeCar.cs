/*
 * Drives the garage car picker. Cars are grouped by class and shown up to four per class in UI
 * slots, and the chosen car's model is spawned at a display point. ChangeClassCars fills
 * currentClassCars and the slots for one class and sets the purchase product for that class.
 * ChangeCar then spawns the chosen model and checks the car's state in CarManager. A bought car
 * becomes the current car and is saved; otherwise a buy panel, an ad-unlock panel or a locked
 * panel is shown. Enabling and disabling both bring the view back to the player's current car.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using SmartLocalization;
public class UIChangeCar : MonoBehaviour
{
    /// <summary>
    /// The scene entry for one car. nameCar links it to its parameters in CarManager, and initCar
    /// holds its spawned model while that model exists.
    /// </summary>
    [System.Serializable]
    public class Car
    {
        public GameObject meshCar;
        public Sprite imageCar;
        public CarManager.PlayerCar nameCar;

        [HideInInspector]
        public GameObject initCar;
        [HideInInspector]
        public bool inDestroy;
        public CarManager.CarParametrs GetParametrs()
        {
            return CarManager.Instance.cars[(int)nameCar];
        }

    }
    /// <summary>
    /// The widgets of one slot. Set records whether the car is locked, so SetDef can bring the lock
    /// overlay back after a selection is cleared.
    /// </summary>
    [System.Serializable]
    public class UICar
    {
        public Image slotImage;
        public Text priceText;
        public GameObject lockedRect;
        public GameObject selectRect;
        public GameObject selectCurrentRect;
        bool isLoked;

        public void Set(int price, Sprite image, bool openForBuy, bool currentCar)
        {
            isLoked = false;
            slotImage.sprite = image;
            priceText.text = "$ " + price;
            selectRect.SetActive(false);
            lockedRect.SetActive(false);
            selectCurrentRect.SetActive(false);
            // A locked car never gets the current-car frame, even when it is the current car.
            if (openForBuy && currentCar)
            {
                SelectCurrent();
            }
            else if(!openForBuy)
            {
                selectRect.SetActive(false);
                lockedRect.SetActive(true);
                isLoked = true;
            }
        }
        public void SetDef()
        {
            selectRect.SetActive(false);
            lockedRect.SetActive(false);
            selectCurrentRect.SetActive(false);
            if (isLoked)
            {
                lockedRect.SetActive(true);
            }
        }
        public void SelectCurrent()
        {
            selectCurrentRect.SetActive(true);
            selectRect.SetActive(false);
            lockedRect.SetActive(false);
        }
    }
    /// <summary>
    /// The model now on display; it is replaced whenever another car is spawned.
    /// </summary>
    GameObject currentCarObject;
    public Car[] allCars;
    public CarManager.ClassCar currentClass;
    Queue<GameObject> destroyCarObject = new Queue<GameObject>();
    /// <summary>
    /// Cars of the shown class in slot order, filled by ChangeClassCars; slot k goes with
    /// uiRect[k].
    /// </summary>
    Car[] currentClassCars = new Car[4];
    public UICar[] uiRect = new UICar[4];
    public int currentShowCar;
    /// <summary>
    /// The slot of the car on offer. ChangeCar sets it and BuyCar reads it.
    /// </summary>
    int currentChoose;
    public GameObject boughtCarRect;
    public GameObject buingCarRect;
    public GameObject lockedCarRect;
    public GameObject unlockAdsCarRect;
    public Transform positionInitCar;

    public IAPButton buyClassCarIAP;
    public IAPButton buyClassCarIAP2;
    public void OnEnable()
    {
        // The class must be filled first, because ChangeCar finds the slot by the current car
        // within that class.
        ChangeClassCars((int)CarManager.Instance.GetCurrentCar().classCar);
        ChangeCar(GetIntCurrentCar());

        {
            boughtCarRect.SetActive(true);
            buingCarRect.SetActive(false);
            lockedCarRect.SetActive(false);
        }
    }
    
    public void OnDisable()
    {
        // Skips the reset when boughtCarRect is missing or destroyed, since ChangeCar uses it.
        if (!boughtCarRect)
        {
            return;
        }
        print("car" + CarManager.Instance.currentCar.ToString());
        print("class " + GetIntCurrentClass());
        print("car " + GetIntCurrentCar());
        ChangeClassCars(GetIntCurrentClass());
        ChangeCar(GetIntCurrentCar());
    }
    /// <summary>
    /// Waits one second so the AnimOut animation can play before the model is destroyed.
    /// </summary>
    IEnumerator DestroyCar(GameObject obj)
    { 
        obj.GetComponent<Animator>().SetBool("AnimOut", true);
        print("anim out car: " + obj.name);
        yield return new WaitForSeconds(1);
        Destroy(obj);
        print("destroy car: " + obj.name);
    }
    public void ChangeCar(int value)
    {
        for (int i = 0; i < uiRect.Length; i++)
        {
            uiRect[i].SetDef();
        }
        foreach (Car car in allCars)
        {
            if (car.nameCar == currentClassCars[value].nameCar)
            {
                // A car whose spawned model still exists is not spawned again, and the model on
                // display stays as it is.
                if(!car.initCar)
                {
                    if (currentCarObject)
                    {
                        // A closed garage runs no coroutine, so the shown car goes at once.
                        if (gameObject.activeInHierarchy)
                            StartCoroutine(DestroyCar(currentCarObject));
                        else
                            Destroy(currentCarObject);
                    }
                    car.initCar = Instantiate(car.meshCar, positionInitCar.position, positionInitCar.rotation);
                    currentCarObject = car.initCar;
                    currentShowCar = ((int)car.nameCar);
                    car.inDestroy = false;
                }
            }
            
        }
        // Found through the CarManager indexer by car name. A bought car becomes the player's car
        // in both CarManager and GameManager and is saved at once, so browsing owned cars changes
        // the selection.
        if (CarManager.Instance[currentClassCars[value].nameCar].isBought)
        {
            uiRect[value].SelectCurrent();
            boughtCarRect.SetActive(true);
            buingCarRect.SetActive(false);
            lockedCarRect.SetActive(false);
            unlockAdsCarRect.SetActive(false);
            CarManager.Instance.currentCar = currentClassCars[value].nameCar;
            GameManager.Instance.currentPlayerCar = CarManager.Instance.currentCar;
            print("Change car to " + CarManager.Instance.currentCar.ToString());
            SaveLoadData.SaveCar();
        }
        else if (CarManager.Instance[currentClassCars[value].nameCar].isOpened)
        {
            {
                uiRect[value].selectRect.SetActive(true);
                buingCarRect.SetActive(true);
                boughtCarRect.SetActive(false);
                lockedCarRect.SetActive(false);
                // This one car offers an ad unlock in place of the buy panel.
                if (currentClassCars[value].nameCar == CarManager.PlayerCar.Mini_Copper)
                {
                    unlockAdsCarRect.SetActive(true);
                    buingCarRect.SetActive(false);
                }
                else
                {
                    unlockAdsCarRect.SetActive(false);
                }
                currentChoose = value;
                // The price label is found by position: the second child of the panel, then that
                // child's second child.
                buingCarRect.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "$" + CarManager.Instance[currentClassCars[currentChoose].nameCar].cost;
            }
        }
        else if(!CarManager.Instance[currentClassCars[value].nameCar].isOpened)
        {
                uiRect[value].selectRect.SetActive(true);
                lockedCarRect.SetActive(true);
                boughtCarRect.SetActive(false);
                buingCarRect.SetActive(false);
                unlockAdsCarRect.SetActive(false);
                // Example: a car whose enum value is 4 shows the localized text followed by 5.
                lockedCarRect.transform.GetChild(1).GetComponent<Text>().text = LanguageManager.Instance.GetTextValue("Garage.Title.CompleteChapter") + " " + ((int)currentClassCars[value].nameCar + 1);
           
        }
    }
    public void ChangeClassCars(int value)
    {
        currentClass = (CarManager.ClassCar)value;
        // Classes 0 to 4 each set their own product id, and any other value keeps the previous id.
        // The second button always copies the first.
        switch ((int)currentClass)
        {
            case 0:
                buyClassCarIAP.productId = "class_a";
                break;
            case 1:
                buyClassCarIAP.productId = "class_b";
                break;
            case 2:
                buyClassCarIAP.productId = "class_c";
                break;
            case 3:
                buyClassCarIAP.productId = "class_d";
                break;
            case 4:
                buyClassCarIAP.productId = "class_vip";
                break;
        }
        buyClassCarIAP2.productId = buyClassCarIAP.productId;
        // k indexes both currentClassCars, which holds four entries, and uiRect, so a class can
        // fit no more cars than those arrays hold.
        int k = 0;
        for (int i = 0; i < allCars.Length; i++)
        {
            if (allCars[i].GetParametrs().classCar == currentClass)
            {
                currentClassCars[k] = allCars[i];
                bool isCurrent = false;
                if(allCars[i].nameCar == CarManager.Instance.currentCar)
                {
                    isCurrent = true;
                }
                uiRect[k].Set(allCars[i].GetParametrs().cost, allCars[i].imageCar, allCars[i].GetParametrs().isOpened, isCurrent);
                k++;
            }

        }
    }
    public void BuyCar()
    {
        // The purchase is made with only a cost. On success the car is marked bought, and
        // ChangeCar then makes it the player's car.
        if (GamePurchaseManager.Instance.MakePurchase(CarManager.Instance[currentClassCars[currentChoose].nameCar].cost))
        {

            CarManager.Instance[currentClassCars[currentChoose].nameCar].isBought = true;
            ChangeCar(currentChoose);
            AnalyticsManager.Instance.CustomEvent("Buy car: " + currentClassCars[currentChoose].nameCar.ToString(), new System.Collections.Generic.Dictionary<string, object>()
            {
                {"time", AnalyticsManager.Instance.OveralPlayedTime()},
            });
            SaveLoadData.SaveCar();
        }
    }
    public void GetCarByAds()
    {
        // When a rewarded ad completes, BuyCar runs first for the car in currentChoose at that
        // moment, and the analytics event is sent after it.
        UnityAds.onCompleteAd += BuyCar;
        UnityAds.onCompleteAd += AnaliticsEvent;
        UnityAds.Instance.ShowRewardedAd();
    }
    void AnaliticsEvent()
    {
        AnalyticsManager.Instance.BasicEvent("Video ads(free car)", "Video ads");
    }

    /// <summary>
    /// Marks every car in the shown class as bought and then saves once.
    /// </summary>
    public void IAP_buyAllCarInClass()
    {
        for (int i = 0; i < currentClassCars.Length; i++)
        {
            CarManager.Instance[currentClassCars[i].nameCar].isBought = true;
        }
        SaveLoadData.SaveCar();
    }

    void LeftSwipe()
    {
        // Swipes move one class at a time and refill the slots through ChangeClassCars. Going left
        // keeps the index at 0 or above, and going right keeps it at 4 or below.
        ChangeClassCars(Mathf.Clamp((int)currentClass- 1, 0 , 5));
    }
    void RightSwipe()
    {
        ChangeClassCars(Mathf.Clamp((int)currentClass + 1, 0, 4));
    }
    int GetIntCurrentCar()
    {
        // Looks for the current car among the four slots and falls back to slot 0 when it is not
        // in the shown class.
        for(int i = 0; i < 4; i++)
        {
            if (currentClassCars[i].nameCar == CarManager.Instance.currentCar)
            {
                return i;
            }
        }
        return 0;
    }
    int GetIntCurrentClass()
    {
        return (int)CarManager.Instance.GetCurrentCar().classCar;
    }
}
