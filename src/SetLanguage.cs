/*
 * Switches the localization language at startup to the code saved in settings, if one is stored
 * and it differs from the loaded culture.
 */
using SmartLocalization;
using UnityEngine;

public class SetLanguage : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode != SettingsManager.Instance.languageCode && SettingsManager.Instance.languageCode != string.Empty)
        {
            LanguageManager.Instance.ChangeLanguage(SettingsManager.Instance.languageCode);
        }
    }
}
