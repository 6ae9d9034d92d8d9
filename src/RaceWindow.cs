/*
 * Race panel that labels the chosen race mode, buys the two location unlocks, and starts a race by
 * storing game state in GameManager and PlayerPrefs and loading the loading scene in the
 * background, with activation held until LoadScene.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class RaceWindow : MonoBehaviour
{
  public Text typeRaceText;
  public GameObject animChangeScene;
  public GameObject lock2Level;
  public GameObject lock1Level;
  public GameObject inApp;
  AsyncOperation async;

  void OnEnable()
  {
    // Races 0 to 4 get a localized label; any other index keeps the previous text.
    switch (Chapters.Instance.currentRace)
    {
      case 0:
        typeRaceText.text = LanguageManager.Instance.GetTextValue("Mode.EndlessOne");
        break;
      case 1:
        typeRaceText.text = LanguageManager.Instance.GetTextValue("Mode.EndlessTwo");
        break;
      case 2:
        typeRaceText.text = LanguageManager.Instance.GetTextValue("Mode.TimeRaceOne");
        break;
      case 3:
        typeRaceText.text = LanguageManager.Instance.GetTextValue("Mode.TimeRaceTwo");
        break;
      case 4:
        typeRaceText.text = LanguageManager.Instance.GetTextValue("Mode.DailyBonus");
        break;
    }
  }

  public void Buy2Location()
  {
    // The unlock flag, lock hiding and analytics event happen only when MakePurchase returns true.
    if (GamePurchaseManager.Instance.MakePurchase(20000))  // 20000
    {

      PlayerPrefs.SetInt("BuyLevel02", 1);
      lock2Level.SetActive(false);
      AnalyticsManager.Instance.BasicEvent("Buy location 2");
    }
  }

  public void Buy1Location()
  {
    if (GamePurchaseManager.Instance.MakePurchase(250000))  // 250000
    {

      PlayerPrefs.SetInt("BuyLevel01", 1);
      lock1Level.SetActive(false);
      AnalyticsManager.Instance.BasicEvent("Buy location 1");
    }
  }

  public void CheckLocation(int value)
  {
    // The int is cast straight to the level enum, so button values must follow the enum's order.
    Chapters.Instance.GetCurrentRace().levelName = (Chapters.RaceParametrs.LevelsName)value;
    StartButton();
  }

  public void StartButton()
  {
    // A load already under way makes repeat presses do nothing.
    if (async != null)
    {
      return;
    }
    ClickSound.Instance.PlaySound();
    PlayerPrefs.DeleteKey("UsedSecondChanse");
    PlayerPrefs.SetInt("FirstGamePlayed", 1);
    // GetInt gives 0 for a missing key, so the first game stores 1.
    PlayerPrefs.SetInt("CountGames", PlayerPrefs.GetInt("CountGames") + 1);
    GameManager.Instance.currentGameMode = Chapters.Instance.GetCurrentRace().mode;
    GameManager.Instance.currentPlayerCar = CarManager.Instance.currentCar;
    animChangeScene.SendMessage("EnableOut");
    PlayerPrefs.SetString("LoadLevelName", Chapters.Instance.GetCurrentRace().levelName.ToString());
    async = Application.LoadLevelAsync("LoadingScene");
    async.allowSceneActivation = false;
  }

  public void LoadScene()
  {
    // Needs StartButton to have run first; until then async is null.
    async.allowSceneActivation = true;
  }
}
