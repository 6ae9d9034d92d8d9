/*
 * Covers the tutorial's one-time display and its menu exit. It also covers the level loader's
 * numbered, next and reload requests, and the timing of the start delay's event.
 */
using UnityEngine;
using Xunit;

/// <summary>Job 16: tutorial and levels.</summary>
public class LevelTests : WorldTest
{
    [Fact]
    public void TheTutorialShowsOnceAndItsMenuButtonLeavesTheRace()
    {
        TutorialController first = Make<TutorialController>("Tutorial");
        World.RunFrame(0.02f);
        // The second tutorial made after a frame hides itself, while the first stays shown.
        TutorialController second = Make<TutorialController>("Tutorial");
        World.RunFrame(0.02f);
        Assert.True(first.gameObject.activeSelf);
        Assert.False(second.gameObject.activeSelf);

        first.LoadMenu();
        Assert.Equal("MainMenu", PlayerPrefs.GetString("LoadLevelName"));
        // Leaving goes through the loading scene, with the real target stored in prefs.
        Assert.Equal("LoadingScene", World.requestedLevel);
    }

    [Fact]
    public void NextNumberedAndReloadRequestsLoadTheirLevels()
    {
        LoadLevel levels = Make<LoadLevel>("Levels");
        // Keeping the loader across loads lets one instance make all three requests in turn.
        Object.DontDestroyOnLoad(levels);
        levels.LoadLevelNum(4);
        World.RunFrame(0.02f);
        Assert.Equal("4", World.requestedLevel);
        levels.LoadNextLevel();
        World.RunFrame(0.02f);
        Assert.Equal("5", World.requestedLevel);

        PlayerPrefs.SetInt("UsedSecondChanse", 1);
        // Reloading asks for level 5 again and clears the second-chance flag.
        levels.ReLoadLevel();
        World.RunFrame(0.02f);
        Assert.Equal("5", World.requestedLevel);
        Assert.False(PlayerPrefs.HasKey("UsedSecondChanse"));
    }

    [Fact]
    public void OnStartFiresOnceAfterTheDelay()
    {
        int started = 0;
        Make<StartDelay>("Start", s => s.onStart.AddListener(() => started++));
        // The event has not fired by 2.98 seconds and has fired once by 3.98.
        World.Run(2.98f);
        Assert.Equal(0, started);
        World.Run(1);
        Assert.Equal(1, started);
    }
}
