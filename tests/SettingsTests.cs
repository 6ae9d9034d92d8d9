/*
 * Covers two launches within one test. On the first launch, with a Russian UI culture, the test
 * expects Russian, and then picks French, control 1 and sensitivity 5 on the settings panel. The
 * second half resets the world with the persistent data folder's parent and zeroes the
 * sensitivity, so the 5 and "fr" it then reads come back from what the first half stored.
 */
using System.Globalization;
using System.IO;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 21: settings.</summary>
public class SettingsTests : WorldTest
{
    [Fact]
    public void FirstLaunchTakesTheDeviceLanguageNextOneThePanelsChoices()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
        Launch();
        // The culture is restored right after Launch, so only the launch sees ru-RU.
        CultureInfo.CurrentUICulture = culture;
        Assert.Equal("ru", LanguageManager.Instance.CurrentlyLoadedCulture.languageCode);

        RaceWindow window = Hidden("RaceWindow").AddComponent<RaceWindow>();
        window.typeRaceText = Label();
        // Tabs holds a substrate and then two labels, which is the layout passed to UISettings as
        // rootChangeMode.
        Transform tabs = new GameObject("Tabs").transform;
        new GameObject("Substrate").AddComponent<RectTransform>().SetParent(tabs);
        Label().transform.SetParent(tabs);
        Label().transform.SetParent(tabs);
        UISettings panel = Make<UISettings>("Settings", s =>
        {
            // The three button sets share one array and the three sliders share one Slider.
            s.qualityBtn = s.unitsBtn = s.controlsBtn = new[] { Hidden("A"), Hidden("B"), Hidden("C") };
            s.soundSlider = s.musicSlider = s.controlsSlider = new GameObject().AddComponent<Slider>();
            s.rootChangeMode = tabs;
        });
        World.RunFrame(0.02f);
        panel.SelectLanguage("fr");
        // The window is activated after the language change, so it is expected to fill its text in
        // French.
        window.gameObject.SetActive(true);
        Assert.Equal("Sans fin, sens unique", window.typeRaceText.text);
        panel.SelectControl(1);
        panel.controlsSlider.value = 4;
        // SetSensative copies the slider's 4 into RCC_Settings.
        Make<SetSensativeControl>("Sensitivity", c => c.sens = panel.controlsSlider).SetSensative();
        Assert.Equal(4, RCC_Settings.Instance.UIButtonSensitivity);
        panel.SelectSensitivity(5);
        Assert.Equal(5, RCC_Settings.Instance.UIButtonSensitivity);
        panel.gameObject.SetActive(false);

        World.Reset(Path.GetDirectoryName(Application.persistentDataPath));
        // Zeroed so the 5 asserted below has to come from the saved settings.
        RCC_Settings.Instance.UIButtonSensitivity = 0;
        Make<SettingsManagerMono>("Settings");
        Make<SetLanguage>("Language");
        World.RunFrame(0.02f);
        Assert.Equal(5, RCC_Settings.Instance.UIButtonSensitivity);
        Assert.Equal("fr", LanguageManager.Instance.CurrentlyLoadedCulture.languageCode);
    }
}
