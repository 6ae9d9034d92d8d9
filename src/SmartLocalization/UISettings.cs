/*
 * Settings panel that loads saved settings in Awake, reflects them on its buttons and sliders in
 * Start, and writes each change back to SettingsManager and storage. Its Update slides a highlight
 * strip between two mode tabs and fades their label colours toward the selected state.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

namespace SmartLocalization
{
  public class UISettings : MonoBehaviour
  {

    //On is Active
    public GameObject[] qualityBtn;

    public GameObject[] unitsBtn;

    public GameObject[] controlsBtn;

    public GameObject[] languageBtn;

    public Slider soundSlider;
    public Slider musicSlider;
    public Slider controlsSlider;

    //Other Widgets
    public Transform rootChangeMode;

    Text mainText;
    Text controlsText;
    RectTransform substrate;
    int currentMode;

    void Awake()
    {
      SaveLoadData.LoadSettings();
    }

    void Start()
    {
      // Reapplying the saved level goes through SetLevelQuality, so it also raises onChangeQuality
      // and saves quality again.
      SelectQuality((int)QualityManager.Instance.currentLevelQuality);
      SelectUnits(SettingsManager.Instance.units);
      SelectControl(SettingsManager.Instance.controls);
      if (languageBtn.Length > 0)
      {
        StartSelectLanguageImage();
      }
      musicSlider.value = SettingsManager.Instance.musicVolume;
      soundSlider.value = SettingsManager.Instance.soundVolume;
      SetControlsSlider();

      // Child order under rootChangeMode is fixed: 0 is the sliding strip, 1 the main label, 2 the
      // controls label.
      mainText = rootChangeMode.GetChild(1).GetComponent<Text>();
      controlsText = rootChangeMode.GetChild(2).GetComponent<Text>();
      substrate = rootChangeMode.GetChild(0).GetComponent<RectTransform>();
    }

    void OnDisable()
    {
      // Saves whenever the panel closes, besides the saves made on each change.
      SaveLoadData.SaveSettings();
    }

    void Update()
    {
      // The factor 15 times unscaled frame time moves things even at zero time scale; at 60 fps it
      // is 0.25, so a strip at -100 heading for -332 reaches -158 in one frame.
      if (currentMode == 0)
      {
        controlsText.color = Color32.Lerp(controlsText.color, new Color32(168, 168, 168, 255), 15f * Time.unscaledDeltaTime);
        mainText.color = Color32.Lerp(mainText.color, new Color32(0, 0, 0, 255), 15f * Time.unscaledDeltaTime);
        substrate.anchoredPosition = Vector2.Lerp(substrate.anchoredPosition, new Vector2(-332, substrate.anchoredPosition.y), 15f * Time.unscaledDeltaTime);
      }
      else
      {
        mainText.color = Color32.Lerp(mainText.color, new Color32(168, 168, 168, 255), 15f * Time.unscaledDeltaTime);
        controlsText.color = Color32.Lerp(controlsText.color, new Color32(0, 0, 0, 255), 15f * Time.unscaledDeltaTime);
        substrate.anchoredPosition = Vector2.Lerp(substrate.anchoredPosition, new Vector2(-100, substrate.anchoredPosition.y), 15f * Time.unscaledDeltaTime);
      }
    }

    void SetControlsSlider()
    {
      // Controls 0 uses the gyro sensitivity and 1 the button sensitivity; other values leave the
      // slider as it is.
      if (SettingsManager.Instance.controls == 0)
      {
        controlsSlider.value = SettingsManager.Instance.sensitivityControlsGyro;
      }
      else if (SettingsManager.Instance.controls == 1)
      {
        controlsSlider.value = SettingsManager.Instance.sensitivityControlsBtn;
      }
    }

    public void ChangeMode(int value)
    {
      currentMode = value;
    }

    public void SelectLanguage(string value)
    {
      SettingsManager.Instance.languageCode = value;
      LanguageManager.Instance.ChangeLanguage(SettingsManager.Instance.languageCode);
      SaveLoadData.SaveSettings();
    }

    public void SelectLanguageImage(int count)
    {
      for (int i = 0; i < languageBtn.Length; i++)
      {
        languageBtn[i].GetComponent<Image>().color = new Color(1, 1, 1, 1);
      }
      // Every button is reset to opaque, then the chosen one is dimmed to 0.2 alpha; an index
      // beyond the array throws.
      languageBtn[count].GetComponent<Image>().color = new Color(1, 1, 1, 0.2f);
    }

    void StartSelectLanguageImage()
    {
      // Only en, ru and fr have buttons; any other language leaves the buttons unchanged.
      switch (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode)
      {
        case "en":
          SelectLanguageImage(0);
          break;
        case "ru":
          SelectLanguageImage(1);
          break;
        case "fr":
          SelectLanguageImage(2);
          break;
      }
    }

    public void SelectSound(float value)
    {
      SettingsManager.Instance.soundVolume = value;
      SaveLoadData.SaveSettings();
    }

    public void SelectMusic(float value)
    {
      SettingsManager.Instance.musicVolume = value;
      SaveLoadData.SaveSettings();
    }

    public void SelectSensitivity(float value)
    {
      if (SettingsManager.Instance.controls == 0)
      {
        SettingsManager.Instance.sensitivityControlsGyro = value;
      }
      else if (SettingsManager.Instance.controls == 1)
      {
        SettingsManager.Instance.sensitivityControlsBtn = value;
      }
      // Both values are pushed each time, so RCC_Settings holds the stored pair whichever one
      // changed.
      RCC_Settings.Instance.gyroSensitivity = SettingsManager.Instance.sensitivityControlsGyro;
      RCC_Settings.Instance.UIButtonSensitivity = SettingsManager.Instance.sensitivityControlsBtn;
    }

    public void SelectQuality(int type)
    {
      switch (type)
      {
        case 0:
          QualityManager.Instance.SetLevelQualityLow();
          // Only the chosen button is activated; nothing here deactivates the others.
          qualityBtn[0].SetActive(true);
          break;
        case 1:
          QualityManager.Instance.SetLevelQualityMedium();
          qualityBtn[1].SetActive(true);
          break;
        case 2:
          QualityManager.Instance.SetLevelQualityHigh();
          qualityBtn[2].SetActive(true);
          break;
      }
    }

    public void SelectUnits(int type)
    {
      SettingsManager.Instance.units = type;
      // The type indexes unitsBtn directly, so it must lie within the array.
      unitsBtn[type].SetActive(true);
      SaveLoadData.SaveSettings();
    }

    public void SelectControl(int type)
    {
      SettingsManager.Instance.controls = type;
      controlsBtn[type].SetActive(true);
      SetControlsSlider();
      SaveLoadData.SaveSettings();
    }
  }
}
