/*
 * Changes chapters, cash, purchases, car, quality and settings in one launch. After resetting to a
 * launch in the same folder, it checks that each comes back. A second test does the same for
 * prefs-backed tutorial state, the daily bonus timer and played time.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Job 23: what one launch saves, the next launch's bootstraps read back.</summary>
public class SaveTests : WorldTest
{
    [Fact]
    public void ChaptersPurchasesCarsQualityAndSettingsComeBackOnTheNextLaunch()
    {
        Launch();
        // 350 points on race 0 is both recorded and paid.
        CurrentRace(0).CheckResult(new Chapters.StarRequirements { points = 350 });
        GamePurchaseManager.Instance.MakePurchase(7, 250);
        CarManager.Instance.currentCar = CarManager.PlayerCar.Mini_Copper;
        SaveLoadData.SaveCar();
        QualityManager.Instance.levelsQuality[0].unlitTraffic = true;
        QualityManager.Instance.SetLevelQualityLow();
        SettingsManager.Instance.languageCode = "fr";
        SettingsManager.Instance.sensitivityControlsGyro = 1.5f;
        SaveLoadData.SaveSettings();

        // Using the parent of the data path means the new launch reads the same files.
        World.Reset(Path.GetDirectoryName(Application.persistentDataPath));
        Launch();

        Assert.Equal(350, Chapters.Instance.chapters[0].races[0].lastRecord.points);
        Assert.Equal(1050, GamePurchaseManager.Instance.GetCash());
        Assert.True(GamePurchaseManager.Instance.isBoughtID(7));
        Assert.Equal(CarManager.PlayerCar.Mini_Copper, CarManager.Instance.currentCar);
        Assert.Equal(QualityManager.LevelsQuality.Low, QualityManager.Instance.currentLevelQuality);
        Assert.True(QualityManager.Instance.GetCurrentQualityStep().unlitTraffic);
        Assert.Equal("fr", SettingsManager.Instance.languageCode);
        // The saved gyro sensitivity ends up in RCC_Settings.
        Assert.Equal(1.5f, RCC_Settings.Instance.gyroSensitivity);
    }

    [Fact]
    public void PlayerPrefsAndPlayedTimeComeBackOnALaunchInTheSameFolder()
    {
        Launch();
        Assert.Equal(0, AnalyticsManager.Instance.OveralPlayedTime());
        Make<TutorialController>("Tutorial");
        Make<DailyMissionController>("Daily", d =>
        {
            d.timerText = Label();
            d.countText = Label();
            d.finishScoresText = Label();
            d.finishPrizeText = Label();
        });
        // By 19 seconds the race has ended.
        World.Run(19);
        Assert.True(GameManager.Instance.endRace);

        World.Reset(Path.GetDirectoryName(Application.persistentDataPath));
        GameObject tutorial = Make<TutorialController>("Tutorial").gameObject;
        DailyBonusTimer timer = Make<DailyBonusTimer>("DailyBonus", t =>
        {
            t.timerText = Label();
            t.lockObj = Make<FadeUI>("Lock", f => f.gameObject.AddComponent<CanvasGroup>());
        });
        World.Run(1);
        // The tutorial already seen in the first launch stays hidden.
        Assert.False(tutorial.activeSelf);
        Assert.StartsWith("11:59:", timer.timerText.text);
        // Played time adds up across launches: 19 seconds in the first plus 1 in the second is 20.
        Assert.Equal(20, AnalyticsManager.Instance.OveralPlayedTime(), 3);
    }
}
