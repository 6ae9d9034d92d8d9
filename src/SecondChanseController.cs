/*
 * Offers an ad-funded revive after a crash or race end, or else shows the finish screen. Start
 * subscribes to the static GameManager events according to the game mode. Proposition either
 * restarts a time race after one second, shows the finish screen when offline, or shows the offer.
 * Yes plays a rewarded ad whose completion calls RestartCar. The UsedSecondChanse key marks the
 * revive as spent until LoadMenu deletes it.
 */
using UnityEngine;
using System.Collections;

public class SecondChanseController : MonoBehaviour {
    public GameObject canvasSecondChanse;
    public GameObject canvasGamePlay;
    public GameObject canvasFinishScreen;
    private RCC_CarControllerV3 player;
    void Start()
    {
        // Police and Hunter never offer a revive; a race end just shows the finish screen. Other
        // modes subscribe only while the key is absent, and even then TimeRace and Bot go straight
        // to the finish screen on race end.
        if (GameManager.Instance.currentGameMode != GameManager.GameMode.Police && GameManager.Instance.currentGameMode != GameManager.GameMode.Hunter)
        {
            if (!PlayerPrefs.HasKey("UsedSecondChanse"))
            {
                GameManager.onCrash += Proposition;
                if (GameManager.Instance.currentGameMode != GameManager.GameMode.TimeRace && GameManager.Instance.currentGameMode != GameManager.GameMode.Bot)
                    GameManager.onEndRace += Proposition;
                else
                    GameManager.onEndRace += OnMenu;
            }
        }
        else
        {
            GameManager.onEndRace += OnMenu;
        }
    }

    void Proposition()
    {
        if (Chapters.Instance.GetCurrentRace().mode == GameManager.GameMode.TimeRace)
        {
            StartCoroutine(QuickRestart());
        }
        else
        {
            Debug.Log("Proposition");
            if (!InternetConnection.Instance.isConnect)
            {
                OnMenu();
            }
            else
            {
                AnalyticsManager.Instance.BasicEvent("Proposition second chanse");
                canvasSecondChanse.SetActive(true);
                // Both Proposition handlers are removed once the offer is shown, so it cannot
                // appear a second time.
                GameManager.onCrash -= Proposition;
                GameManager.onEndRace -= Proposition;
            }
        }
    }

    public void Yes()
    {
        Debug.Log("Second chanse yes");
        UnityAds.onCompleteAd += RestartCar;
        UnityAds.onCompleteAd += AnaliticsEvent;
        UnityAds.Instance.ShowRewardedAd();
        // The key is written as soon as the ad is requested, not when it completes.
        PlayerPrefs.SetInt("UsedSecondChanse", 1);
    }

    private void AnaliticsEvent()
    {
        AnalyticsManager.Instance.BasicEvent("Video ads(second chanse): " + Chapters.Instance.GetCurrentRace().mode.ToString(), "Video ads");
    }

    private IEnumerator QuickRestart()
    {
        yield return new WaitForSeconds(1);
        RestartCar();
    }

    private void RestartCar()
    {
        Debug.Log("Second chanse restart");
        canvasSecondChanse.SetActive(false);
        canvasGamePlay.SetActive(true);
        canvasFinishScreen.SetActive(false);
        canvasGamePlay.GetComponent<FadeUI>().delayIn = 0;
        canvasGamePlay.GetComponent<FadeUI>().EnableIn();
        player = GameManager.Instance.player;
        player.BroadcastMessage("FadeIn", SendMessageOptions.DontRequireReceiver);
        player.steerInput = 0;
        // The car is set moving at 15 units per second along negative z with no spin, and control
        // is then handed back.
        player.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0, -15);
        player.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
        player.canControl = true;
        player.SendMessage("DefRotation");
        GameManager.Instance.Restart();
        // After a revive in Standart, Arcade, Mission and DailyBonus, the next crash or race end
        // shows the finish screen.
        if (GameManager.Instance.currentGameMode == GameManager.GameMode.Standart || GameManager.Instance.currentGameMode == GameManager.GameMode.Arcade || GameManager.Instance.currentGameMode == GameManager.GameMode.Mission || GameManager.Instance.currentGameMode == GameManager.GameMode.DailyBonus)
        {
            GameManager.onCrash += OnMenu;
            GameManager.onEndRace += OnMenu;
        }
    }

    void OnDestroy()
    {
        // These events are static, so the handlers are removed here to stop them calling into a
        // destroyed object. Removing a handler that was never added does nothing.
        GameManager.onCrash -= Proposition;
        GameManager.onEndRace -= Proposition;
        GameManager.onCrash -= OnMenu;
        GameManager.onEndRace -= OnMenu;
    }

    void OnMenu()
    {

        canvasFinishScreen.SetActive(true);
        Debug.Log("Second chanse finish screen");
    }

    public void LoadMenu()
    {
        // Time is set back to normal scale before leaving, and the key is cleared so the next run
        // can offer a revive again.
        Time.timeScale = 1;
        PlayerPrefs.SetString("LoadLevelName", "MainMenu");
        PlayerPrefs.SetInt("EnableSelectChapter", 1);
        PlayerPrefs.DeleteKey("UsedSecondChanse");
        GameManager.Instance.ExitGameplay();
        Application.LoadLevel("LoadingScene");
    }
}
