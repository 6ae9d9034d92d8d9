/*
 * Checks the daily bonus: the 18-second round in which the player's car is swapped, hits traffic
 * and earns 100 a car, and the 12-hour lock the menu timer keeps after a round. RoundPlayed writes
 * a round's start time into the DailyBonus PlayerPrefs keys, and Menu builds the timer with a
 * fading lock whose start and completion events the two fields count.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Jobs 5 and 6: the daily bonus round and its 12 h lock.</summary>
public class DailyBonusTests : WorldTest
{
    bool opened;
    int unlocked;

    DailyBonusTimer Menu()
    {
        opened = false;
        unlocked = 0;
        DailyBonusTimer timer = Make<DailyBonusTimer>("DailyBonus", t =>
        {
            t.timerText = Label();
            t.lockObj = Make<FadeUI>("Lock", f => f.gameObject.AddComponent<CanvasGroup>());
            t.lockObj.onStartOut.AddListener(() => opened = true);
            t.lockObj.onCompeteOut.AddListener(() => unlocked++);
        });
        World.Run(0.5f);
        return timer;
    }

    static void RoundPlayed(TimeSpan ago)
    {
        DateTime start = DateTime.Now - ago;
        int[] values = { start.Year, start.Month, start.Day, start.Hour, start.Minute, start.Second };
        string[] keys = { "Year", "Month", "Day", "Hour", "Minute", "Second" };
        for (int i = 0; i < 6; i++)
            PlayerPrefs.SetInt("DailyBonus/" + keys[i], values[i]);
    }

    [Fact]
    public void TheRoundEndsAfterEighteenSecondsAndPaysAHundredAThrownCar()
    {
        Launch();
        // The chosen car is set first, so that its return at the end of the round can be checked.
        CarManager.Instance.currentCar = CarManager.PlayerCar.Mini_Copper;
        DailyMissionController round = Make<DailyMissionController>("Daily", d =>
        {
            d.timerText = Label();
            d.countText = Label();
            d.finishScoresText = Label();
            d.finishPrizeText = Label();
        });
        Assert.Equal(GameManager.GameMode.DailyBonus, GameManager.Instance.currentGameMode);
        Assert.Equal(CarManager.PlayerCar.FlipFlop, CarManager.Instance.currentCar);
        RCC_CarControllerV3 car = PlayerCar();
        car.gameObject.AddComponent<ConstantForce>();
        Make<JumpController>("Jump", j =>
        {
            j.transform.SetParent(car.transform);
            j.trampline = Hidden("Trampline");
        });
        trafic[] traffic = { Make<trafic>("Car"), Make<trafic>("Car"), Make<trafic>("Car"), Make<trafic>("Car") };

        // Twenty-two frames of 0.25 s make 5.5 s, so 12.5 s of the 18 remain, shown as seconds and
        // hundredths.
        World.Run(5.5f, 0.25f);
        Assert.Equal("12:50", round.timerText.text);
        // The same car hit twice counts once; a hit without the jump does not count.
        foreach (int hit in new[] { 0, 1, 2, 0 })
            traffic[hit].gameObject.SendMessage("OnCollisionEnter", new Collision(car.gameObject, new Vector3(0, 0, 30)), SendMessageOptions.RequireReceiver);
        GameManager.Instance.useJump = false;
        traffic[3].gameObject.SendMessage("OnCollisionEnter", new Collision(car.gameObject, new Vector3(0, 0, 30)), SendMessageOptions.RequireReceiver);
        // Forty-nine more frames reach 17.75 s, still short of 18, and the half second after that
        // passes it.
        World.Run(12.25f, 0.25f);
        Assert.Equal("3", round.countText.text);
        Assert.False(GameManager.Instance.endRace);

        World.Run(0.5f, 0.25f);
        Assert.True(GameManager.Instance.endRace);
        Assert.Equal("3 cars", round.finishScoresText.text);
        // Three counted cars at 100 each make 300, which takes cash from 1000 to 1300.
        Assert.Equal("$ 300", round.finishPrizeText.text);
        Assert.Equal(1300, GamePurchaseManager.Instance.GetCash());
        Assert.True(PlayerPrefs.HasKey("DailyBonus/Year"));
        // The car chosen before the round is given back at its end.
        Assert.Equal(CarManager.PlayerCar.Mini_Copper, CarManager.Instance.currentCar);

        // Once the round's level is gone, a later race's end pays nothing more.
        Application.LoadLevel("MainMenu");
        GameManager.Instance.EndRace();
        Assert.Equal(1300, GamePurchaseManager.Instance.GetCash());
    }

    [Fact]
    public void ARoundLocksTheBonusForTwelveHours()
    {
        RoundPlayed(TimeSpan.FromHours(1));
        DailyBonusTimer timer = Menu();
        Assert.Equal(1, timer.lockObj.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(0, unlocked);
        // A round an hour ago leaves a little under 11 h of the 12 h lock, so the text begins
        // 10:59:5.
        Assert.StartsWith("10:59:5", timer.timerText.text);

        RoundPlayed(TimeSpan.FromHours(12));
        timer = Menu();
        // Twelve hours on, the lock fades out and its completion event fires once.
        Assert.Equal(0, timer.lockObj.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(1, unlocked);
    }

    [Fact]
    public void TheFirstBonusIsOpenAndStartingItLoadsTheRoundOnce()
    {
        Launch();
        DailyBonusTimer timer = Menu();
        Assert.True(opened);

        timer.StartDailyBonus();
        World.RunFrame(0.02f);
        // Starting the bonus goes to LoadingScene and leaves the round's level name in
        // PlayerPrefs.
        Assert.Equal("LoadingScene", World.requestedLevel);
        Assert.Equal("DailyMission", PlayerPrefs.GetString("LoadLevelName"));
        Assert.Equal(GameManager.GameMode.DailyBonus, GameManager.Instance.currentGameMode);

        // Cleared so that a second load request would show; none comes.
        World.requestedLevel = null;
        timer.StartDailyBonus();
        World.RunFrame(0.02f);
        Assert.Null(World.requestedLevel);
    }
}
