/*
 * Editor panel for the star requirements stored in the Chapters singleton. The chapter, race and
 * star selections pick one StarRequirements entry. UpdateValue copies its values into the input
 * fields and dropdowns, and ApplyValue parses the fields back into it. Start loads data from file,
 * and SaveFile applies the fields before saving.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UISetChapters : MonoBehaviour
{
    /// <summary>
    /// Indices into chapters, races and starsReqirements; they start at 0 and are not
    /// range-checked.
    /// </summary>
    int currentChapter, currentRace, currentStar;
    /// <summary>
    /// UpdateValue and ApplyValue share one fixed order: 0 to 2 for basic goals, 3 to 6 for
    /// pursuit, 7 to 12 for checkpoints, 13 for count on mission and 14 for prize.
    /// </summary>
    public InputField[] fields;
    public Dropdown typeMission;
    public Dropdown mode;

    public void ChangeChapter(int value)
    {
        // The fields are refreshed without applying first, so any text not yet applied is replaced
        // by the stored values.
        currentChapter = value;
        UpdateValue();
    }

    public void ChangeRace(int value)
    {
        currentRace = value;
        UpdateValue();
    }

    public void ChangeStar(int value)
    {
        currentStar = value;
        UpdateValue();
    }

    public void ChangeMode(int value)
    {
        // Reads the dropdown's own value rather than the argument, then writes every field of the
        // current star.
        Chapters.Instance.chapters[currentChapter].races[currentRace].mode = (GameManager.GameMode)mode.value;
        ApplyValue();
    }

    public void ChangeMissionType(int value)
    {
        ApplyValue();
    }

    void UpdateValue()
    {
        fields[0].text = "" + CurrentStar().time;
        fields[1].text = "" + CurrentStar().distanceToFinish;
        fields[2].text = "" + CurrentStar().points;

        fields[3].text = "" + CurrentStar().pursuitDelay;
        fields[4].text = "" + CurrentStar().pursuitMinSpeed;
        fields[5].text = "" + CurrentStar().pursuitTimeToWin;
        fields[6].text = "" + CurrentStar().pursuitTime;

        fields[7].text = "" + CurrentStar().countCheckpoints;
        fields[8].text = "" + CurrentStar().distanceStartCheckpoints;
        fields[9].text = "" + CurrentStar().distanceBetweenCheckpoints;
        fields[10].text = "" + CurrentStar().distanceAddBetweenCheckpoints;
        fields[11].text = "" + CurrentStar().addTimeCheckpoints;
        fields[12].text = "" + CurrentStar().startTimeCheckpoints;

        typeMission.value = (int)CurrentStar().missionType;
        fields[13].text = "" + CurrentStar().countOnMission;
        fields[14].text = "" + CurrentStar().prize;

        mode.value = (int)Chapters.Instance.chapters[currentChapter].races[currentRace].mode;
    }

    void ApplyValue()
    {
        CurrentStar().time = Convert.ToSingle(fields[0].text);
        CurrentStar().distanceToFinish = Convert.ToSingle(fields[1].text);
        // Derived from the star index rather than a field: star 0 gives 3 and star 2 gives 1.
        CurrentStar().placeBot = 3 - currentStar;
        // Integer values are parsed as float and truncated, so "2.7" stores 2; non-numeric text
        // throws FormatException.
        CurrentStar().points = (int)Convert.ToSingle(fields[2].text);

        CurrentStar().pursuitDelay = Convert.ToSingle(fields[3].text);
        CurrentStar().pursuitMinSpeed = Convert.ToSingle(fields[4].text);
        CurrentStar().pursuitTimeToWin = Convert.ToSingle(fields[5].text);
        CurrentStar().pursuitTime = Convert.ToSingle(fields[6].text);

        CurrentStar().countCheckpoints = (int)Convert.ToSingle(fields[7].text);
        CurrentStar().distanceStartCheckpoints = (int)Convert.ToSingle(fields[8].text);
        CurrentStar().distanceBetweenCheckpoints = (int)Convert.ToSingle(fields[9].text);
        CurrentStar().distanceAddBetweenCheckpoints = (int)Convert.ToSingle(fields[10].text);
        CurrentStar().addTimeCheckpoints = Convert.ToSingle(fields[11].text);
        CurrentStar().startTimeCheckpoints = Convert.ToSingle(fields[12].text);

        CurrentStar().missionType = (Chapters.MissionType)typeMission.value;
        CurrentStar().countOnMission = Convert.ToSingle(fields[13].text);
        CurrentStar().prize = (int)Convert.ToSingle(fields[14].text);
    }

    // Start is called before the first frame update
    void Start()
    {
        LoadFile();
    }

    public void SaveFile()
    {
        // Applying first makes the saved data include the current field text.
        ApplyValue();
        SaveLoadData.SaveChaters();
    }

    public void LoadFile()
    {
        SaveLoadData.LoadChapters();
        UpdateValue();
    }

    Chapters.StarRequirements CurrentStar()
    {
        return Chapters.Instance.chapters[currentChapter].races[currentRace].starsReqirements[currentStar];
    }
}
