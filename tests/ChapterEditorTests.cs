/*
 * Checks UISetChapters, which shows a race's star requirements in fifteen input fields, writes
 * them back into Chapters, saves them to a file and loads them back.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 24: the chapter editor shows, applies, saves and loads star requirements.</summary>
public class ChapterEditorTests : WorldTest
{
    UISetChapters Editor()
    {
        Launch();
        UISetChapters editor = Make<UISetChapters>("Editor", e =>
        {
            e.fields = new InputField[15];
            for (int i = 0; i < 15; i++)
                e.fields[i] = new GameObject("Field" + i).AddComponent<InputField>();
            e.typeMission = new GameObject("Type").AddComponent<Dropdown>();
            e.mode = new GameObject("Mode").AddComponent<Dropdown>();
        });
        World.RunFrame(0.02f);
        return editor;
    }

    [Fact]
    public void EditsAndModeAreAppliedSavedAndLoadedBack()
    {
        UISetChapters editor = Editor();
        editor.ChangeRace(1);
        editor.ChangeStar(2);
        // For race 1, star 2 the last two fields read 6 and 300, and field 13 is the one the save
        // and load below follow.
        Assert.Equal(new[] { "6", "300" }, new[] { editor.fields[13].text, editor.fields[14].text });
        Assert.Equal((int)Chapters.MissionType.CountOvertaking, editor.typeMission.value);
        Assert.Equal((int)GameManager.GameMode.Mission, editor.mode.value);

        editor.fields[13].text = "9";
        editor.ChangeMode(editor.mode.value = (int)GameManager.GameMode.TimeRace);
        editor.SaveFile();
        Chapters.RaceParametrs race = Chapters.Instance.chapters[0].races[1];
        Assert.Equal(GameManager.GameMode.TimeRace, race.mode);
        Assert.Equal(1, race.starsReqirements[2].placeBot);

        // The loaded-back "9" can only come from the saved file, since both the data and the field
        // were set to 0 first.
        race.starsReqirements[2].countOnMission = 0;
        editor.fields[13].text = "0";
        editor.LoadFile();
        Assert.Equal("9", editor.fields[13].text);
    }

    [Fact]
    public void AnEmptyFieldIsRefusedAndNothingAfterItIsWrittenOrSaved()
    {
        UISetChapters editor = Editor();
        editor.fields[0].text = "5";
        editor.fields[1].text = "";
        editor.fields[2].text = "700";
        // Field 1 is empty, so the save throws after field 0 is written: star 0 keeps its 100
        // points, the 700 goes nowhere and no file is made.
        Assert.Throws<FormatException>(editor.SaveFile);
        Chapters.StarRequirements star = Chapters.Instance.chapters[0].races[0].starsReqirements[0];
        Assert.Equal(5, star.time);
        Assert.Equal(100, star.points);
        Assert.False(File.Exists(Application.persistentDataPath + "/chaptersTrafficData.wl"));
    }
}
