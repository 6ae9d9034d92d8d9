/*
 * Checks what a crash leads to in each race mode of chapter 0 from Launch: race 0 is Arcade, 1
 * Mission, 2 TimeRace and 4 Hunter. Race builds the player car, a ScoreManager and a
 * SecondChanseController whose offer and finish canvases start hidden, then runs one frame. Each
 * test calls GameManager.Instance.Crash and checks which canvas shows, the car's velocity and
 * score after a revive, and the "UsedSecondChanse" PlayerPrefs key that marks a used revive.
 */
using UnityEngine;
using Xunit;

/// <summary>Job 3: the second chance after a crash.</summary>
public class SecondChanceTests : WorldTest
{
    /// <summary>
    /// The player's Rigidbody, kept so a test can read the velocity that a revive gives it.
    /// </summary>
    Rigidbody car;
    ScoreManager score;

    /// <summary>
    /// Sets the car and score fields as a side effect, so call this before a test reads either
    /// field.
    /// </summary>
    SecondChanseController Race(int race)
    {
        Launch();
        CurrentRace(race);
        car = PlayerCar().GetComponent<Rigidbody>();
        score = Make<ScoreManager>("Score", s => s.scoreText = Label());
        SecondChanseController chance = Make<SecondChanseController>("SecondChanse", c =>
        {
            c.canvasSecondChanse = Hidden("Offer");
            c.canvasFinishScreen = Hidden("Finish");
            // The CanvasGroup is added inside the inspector callback, so it already exists when
            // the FadeUI wakes.
            c.canvasGamePlay = Make<FadeUI>("GamePlay", f => f.gameObject.AddComponent<CanvasGroup>()).gameObject;
        });
        // One 0.02 s frame lets the new components run before the test crashes the car.
        World.RunFrame(0.02f);
        return chance;
    }

    [Fact]
    public void ACrashOffersAReviveAndTheAdRestartsTheCarAndTheScoring()
    {
        SecondChanseController chance = Race(0);
        GameManager.Instance.Crash();
        World.RunFrame(0.02f);
        Assert.True(chance.canvasSecondChanse.activeSelf);

        chance.Yes();
        Assert.False(chance.canvasSecondChanse.activeSelf);
        Assert.False(GameManager.Instance.crash || GameManager.Instance.endRace);
        // A revive is expected to set the car moving at 15 along -z.
        Assert.Equal(new Vector3(0, 0, -15), car.velocity);
        Assert.Equal(1, PlayerPrefs.GetInt("UsedSecondChanse"));
        World.Run(1);
        // Precision 0 rounds both values to whole numbers, so any score that rounds to 15 passes.
        Assert.Equal(15, score.playerScore, 0);

        // The revive is used: the next crash shows the finish screen.
        GameManager.Instance.Crash();
        Assert.False(chance.canvasSecondChanse.activeSelf);
        Assert.True(chance.canvasFinishScreen.activeSelf);
    }

    [Fact]
    public void WithoutAConnectionTheFinishScreenLeadsToTheMenu()
    {
        SecondChanseController chance = Race(1);
        // The offer stays hidden when there is no connection, even on a first crash.
        InternetConnection.Instance.isConnect = false;
        int crashes = 0;
        // onCrash is static, so this counter also shows whether LoadMenu drops the race's
        // listeners.
        GameManager.onCrash += () => crashes++;
        GameManager.Instance.Crash();
        Assert.False(chance.canvasSecondChanse.activeSelf);
        Assert.True(chance.canvasFinishScreen.activeSelf);

        // The key is set here so the test can show that LoadMenu deletes it.
        PlayerPrefs.SetInt("UsedSecondChanse", 1);
        chance.LoadMenu();
        Assert.Equal("LoadingScene", World.requestedLevel);
        Assert.Equal("MainMenu", PlayerPrefs.GetString("LoadLevelName"));
        Assert.False(PlayerPrefs.HasKey("UsedSecondChanse"));
        GameManager.Instance.Crash();
        // The crash after LoadMenu must not reach this listener, which leaves the count at 1.
        Assert.Equal(1, crashes);
    }

    [Fact]
    public void ATimeRaceRestartsOneSecondAfterTheCrashWithoutAnAd()
    {
        Race(2);
        GameManager.Instance.Crash();
        // The restart is expected to fall between 0.9 s and 1.1 s after the crash.
        World.Run(0.9f);
        Assert.True(GameManager.Instance.crash);
        World.Run(0.2f);
        Assert.False(GameManager.Instance.crash);
        Assert.Equal(new Vector3(0, 0, -15), car.velocity);
        // A time race restarts without marking the revive as used.
        Assert.False(PlayerPrefs.HasKey("UsedSecondChanse"));
    }

    [Fact]
    public void AHuntGoesStraightToTheFinishScreen()
    {
        SecondChanseController chance = Race(4);
        GameManager.Instance.Crash();
        Assert.False(chance.canvasSecondChanse.activeSelf);
        // In a hunt the finish screen appears only when the race ends.
        GameManager.Instance.EndRace();
        Assert.True(chance.canvasFinishScreen.activeSelf);
    }
}
