/*
 * Runs a timed daily bonus round. It switches the game mode and counts a timer down while the
 * player has neither crashed nor finished; at zero it ends the race through GameManager and nearly
 * freezes time. The "CountThrowCar" PlayerPrefs counter is reset at Start and read every frame for
 * display. FinishCount, hooked to the end-race event, pays 100 per counted car and restores normal
 * time and the saved car. The restart event grants 15 more seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyMissionController : MonoBehaviour
{
    public Text timerText;
    public Text countText;

    public GameObject finishRect;
    public Text finishScoresText;
    public Text finishPrizeText;

    private CarManager.PlayerCar saveCar;

    public float timeToEnd = 15f;

    private int priceByThrowCar = 100;

    private void Awake()
    {
        GameManager.Instance.currentGameMode = GameManager.GameMode.DailyBonus;
        // The chosen car is kept so FinishCount and Update can put it back after the round's
        // forced car.
        saveCar = CarManager.Instance.currentCar;
        CarManager.Instance.currentCar = CarManager.PlayerCar.FlipFlop;
        PlayerPrefs.DeleteKey("UsedSecondChanse");
    }

    void Start()
    {
        // Three extra seconds on top of the configured length: the default 15 starts the display
        // at 18.
        timeToEnd += 3;
        GameManager.onRestart += OnRestart;
        GameManager.onEndRace += FinishCount;
        PlayerPrefs.SetInt("CountThrowCar", 0);
    }

    private void OnDestroy()
    {
        GameManager.onRestart -= OnRestart;
        GameManager.onEndRace -= FinishCount;
    }

    public void FinishCount()
    {
        // Example: 7 counted cars pay 700 and show "7 cars" and "$ 700".
        GamePurchaseManager.Instance.GetPrize(priceByThrowCar * PlayerPrefs.GetInt("CountThrowCar"));
        finishScoresText.text = PlayerPrefs.GetInt("CountThrowCar") + " cars";
        finishPrizeText.text = "$ " + priceByThrowCar * PlayerPrefs.GetInt("CountThrowCar");
        Time.timeScale = 1;
        Debug.Log("Finish Count daily mission");

        DailyBonusTimer.StartTimer();
        CarManager.Instance.currentCar = saveCar;
    }

    private void OnRestart()
    {
        timeToEnd += 15;
        Time.timeScale = 1;
    }

    void Update()
    {
        if (timeToEnd > 0 && !GameManager.Instance.crash && !GameManager.Instance.endRace)
        {
            timeToEnd -= Time.deltaTime;
        }
        else if(!GameManager.Instance.crash && !GameManager.Instance.endRace)
        {
            GameManager.Instance.EndRace();
            // A tiny scale rather than zero keeps Time.deltaTime above zero; FinishCount sets it
            // back to 1.
            Time.timeScale = 0.000001f;
        }

        timerText.text = FormatTime(Mathf.Clamp(timeToEnd, 0, Mathf.Infinity)) + string.Empty;
        countText.text = PlayerPrefs.GetInt("CountThrowCar") + string.Empty;

        CarManager.Instance.currentCar = saveCar;
    }

    /// <summary>
    /// Shows seconds within the minute and hundredths, dropping whole minutes: 5.5 gives "05:50"
    /// and 75.5 gives "15:50".
    /// </summary>
    private string FormatTime(float val)
    {
        val = Mathf.Clamp(val, 0, Mathf.Infinity);
        return ((val % 60 > 9 ? string.Empty + (int)(val % 60) : "0" + (int)(val % 60)) + ":" + ((val % 1 * 100 > 9) ? (string.Empty + (int)(val % 1 * 100)) : ("0" + (int)(val % 1 * 100))));
    }
}
