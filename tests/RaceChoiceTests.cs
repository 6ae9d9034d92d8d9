/*
 * Opens a race window from a chapter card and starts a race through it. The tests cover buying the
 * two locations with cash, chapter line colours and the summed star count. Results are read from
 * prefs, the requested level and game state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 19: race choice.</summary>
public class RaceChoiceTests : WorldTest
{
    /// <summary>
    /// The window object starts hidden, with its text, fade and two lock objects filled in.
    /// </summary>
    static RaceWindow Window()
    {
        RaceWindow window = Hidden("RaceWindow").AddComponent<RaceWindow>();
        window.typeRaceText = Label();
        window.animChangeScene = Make<ScaleUI>("Fade").gameObject;
        window.lock1Level = new GameObject();
        window.lock2Level = new GameObject();
        return window;
    }

    [Fact]
    public void ACardOpensItsWindowAndStartLoadsTheLevelOnce()
    {
        Launch();
        // Race index 1 gets a mission record of 4, so the card shows "4".
        Chapters.Instance.chapters[0].races[1].lastRecord = new Chapters.StarRequirements { mode = GameManager.GameMode.Mission, countOnMission = 4 };
        RaceWindow window = Window();
        RaceRect card = Make<RaceRect>("Card", r => { r.numRace = 1; r.targetRaceText = Label(); r.RaceWindow = window.gameObject; });
        Assert.Equal("4", card.targetRaceText.text);

        card.Play();
        Assert.Equal("Endless, two-way traffic", window.typeRaceText.text);
        // Location 2 gives the level name Level02.
        window.CheckLocation(2);
        window.StartButton();
        window.LoadScene();
        World.RunFrame(0.02f);
        Assert.Equal("LoadingScene", World.requestedLevel);
        // Start and LoadScene are both called, but the game count is only 1, so the level is
        // loaded once.
        Assert.Equal(1, PlayerPrefs.GetInt("CountGames"));
        Assert.Equal("Level02", PlayerPrefs.GetString("LoadLevelName"));
        Assert.Equal(GameManager.GameMode.Mission, GameManager.Instance.currentGameMode);
    }

    [Fact]
    public void TheLocationsCost250000And20000()
    {
        Launch();
        RaceWindow window = Window();
        // The prize of 268999 covers 250000 with 18999 left, which is 1 short of 20000. One more
        // buys the second location and leaves 0.
        GamePurchaseManager.Instance.GetPrize(268999);
        window.Buy1Location();
        Assert.False(window.lock1Level.activeSelf);
        window.Buy2Location();
        Assert.True(window.lock2Level.activeSelf);
        GamePurchaseManager.Instance.GetPrize(1);
        window.Buy2Location();
        Assert.False(window.lock2Level.activeSelf);
        Assert.Equal(0, GamePurchaseManager.Instance.GetCash());
    }

    [Fact]
    public void ChapterColoursFollowTheChoiceAndLocksAndTheStarsAreSummed()
    {
        Launch();
        Chapters.Instance.chapters[0].races[0].lastRecord.points = 300;
        Text stars = Label();
        Make<ShowStars>("Stars", s => s.text = stars);
        ChapterLine line = Make<ChapterLine>("Chapters", l => { l.choosedColor = Color.black; l.closedColor = new Color(0, 0, 1); l.choosedLokedColor = new Color(1, 0, 0); });
        Image[] images = { new GameObject().AddComponent<Image>(), new GameObject().AddComponent<Image>() };
        foreach (Image image in images)
            image.transform.SetParent(line.transform);

        // At chapter 0 the first segment has the chosen colour and the second the closed one.
        World.RunFrame(1);
        Assert.Equal(new[] { line.choosedColor, line.closedColor }, new[] { images[0].color, images[1].color });
        Chapters.Instance.currentChapter = 1;
        World.RunFrame(1);
        // At chapter 1 the first turns hideColor, which is left unset here, and the second shows
        // chosen-but-locked.
        Assert.Equal(new[] { line.hideColor, line.choosedLokedColor }, new[] { images[0].color, images[1].color });
        // The one race with 300 points is worth 2 stars.
        Assert.Equal("2", stars.text);
    }
}
