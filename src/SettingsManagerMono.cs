/*
 * Sets up the settings once at startup and keeps this object across scene loads. It installs the
 * SettingsManager set in the inspector, then loads the saved settings. On a first run it takes the
 * language and units from the device instead, and saves them.
 */
using UnityEngine;
using SmartLocalization;

public class SettingsManagerMono : MonoBehaviour {

	public SettingsManager initCarManager;
    void Awake()
    {
        SettingsManager.Instance = initCarManager;
        DontDestroyOnLoad(this.gameObject);

        // When no file existed, LoadSettings has already saved the defaults. LocaleInfoLoaded then
        // fills in the device-based values and saves again.
        if (!SaveLoadData.LoadSettings())
        {
            LocaleInfoLoaded();
        }
        else if (SettingsManager.Instance.languageCode == string.Empty)
        {
            SettingsManager.Instance.languageCode = "en";
        }


        // A stored gyro value of 0.9 or less leaves both RCC_Settings sensitivities at their
        // current values.
        if (SettingsManager.Instance.sensitivityControlsGyro > 0.9f)
        {
            RCC_Settings.Instance.gyroSensitivity = SettingsManager.Instance.sensitivityControlsGyro;

            RCC_Settings.Instance.UIButtonSensitivity = SettingsManager.Instance.sensitivityControlsBtn;
        }
    }

    void LocaleInfoLoaded()
    {
        if (Application.systemLanguage == SystemLanguage.English)
        {
            SettingsManager.Instance.units = 1;
        }
        SmartCultureInfo systemLanguage = LanguageManager.Instance.GetDeviceCultureIfSupported();
        if (systemLanguage != null)
        {
            SettingsManager.Instance.languageCode = systemLanguage.languageCode;
            LanguageManager.Instance.ChangeLanguage(systemLanguage);
        }
        else
        {
            SettingsManager.Instance.languageCode = "en";
            print("The device language is not available in the current application. Loading default.");
        }
        SaveLoadData.SaveSettings();
        
    }
}
