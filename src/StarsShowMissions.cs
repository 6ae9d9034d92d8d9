/*
 * Shows mission progress for the current race. The first star requirement's mission type picks one
 * ScoreManager counter, which is compared each frame with the countOnMission of the next star and
 * written as "count/target". Stars light in order as targets are passed. For the two high-speed
 * mission types, the counter text eases toward yellow or white. Nothing updates once ScoreManager
 * stops counting.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsShowMissions : MonoBehaviour
{
    public GameObject[] stars = new GameObject[3];

    public Text progressText;
    public Text countText;
    public Text prefficsText;

    private ScoreManager scoreManager;

    private int countTarget;

    void Start()
    {
        ScoreManager scoreManager = FindObjectOfType(typeof(ScoreManager)) as ScoreManager;
        this.scoreManager = scoreManager.GetComponent<ScoreManager>();
    }

    /// <summary>
    /// Clamps countTarget into 0..2 so it always indexes one of the three requirements; once the
    /// third target is passed, the last requirement keeps being used.
    /// </summary>
    int GetCount()
    {
        return Mathf.Clamp(countTarget, 0, 2);
    }

    void Update()
    {
        if(!scoreManager.countingScore)
        {
            return;
        }

        if (GetCount() < 3)
        {
            // Only the first requirement's mission type is read; the other requirements supply
            // only their targets.
            switch (Chapters.Instance.GetCurrentRace().starsReqirements[0].missionType)
            {
                case Chapters.MissionType.RideOnReverse:
                    // Passing a target raises countTarget before the text is written, so the same
                    // frame already shows the next target: with targets 500 and 800, a reverse
                    // distance of 523.7 shows "523/800 m".
                    if (scoreManager.distanceReverse >= Chapters.Instance.GetCurrentRace().starsReqirements[GetCount()].countOnMission)
                    {
                        countTarget++;
                    }
                    // Counters are floored for display, and countText is reused as the first half
                    // of progressText.
                    countText.text = Mathf.Floor(scoreManager.distanceReverse) + string.Empty;
                    progressText.text = countText.text + "/" + Chapters.Instance.GetCurrentRace().starsReqirements[GetCount()].countOnMission + " m";
                    prefficsText.text = "meters";
                    break;
                case Chapters.MissionType.CountOvertaking:
                    if (scoreManager.countOvertaking >= Chapters.Instance.GetCurrentRace().starsReqirements[GetCount()].countOnMission)
                    {
                        countTarget++;
                    }
                    countText.text = Mathf.Floor(scoreManager.countOvertaking) + string.Empty;
                    progressText.text = countText.text + "/" + Chapters.Instance.GetCurrentRace().starsReqirements[GetCount()].countOnMission + string.Empty;
                    prefficsText.text = "overtakes";
                    break;
                case Chapters.MissionType.RideHighSpeed:
                    if (scoreManager.distanceHighSpeed >= Chapters.Instance.GetCurrentRace().starsReqirements[GetCount()].countOnMission)
                    {
                        countTarget++;
                    }
                    countText.text = Mathf.Floor(scoreManager.distanceHighSpeed) + string.Empty;
                    progressText.text = countText.text + "/" + Chapters.Instance.GetCurrentRace().starsReqirements[GetCount()].countOnMission + " m";
                    prefficsText.text = "meters";
                    break;
                case Chapters.MissionType.CountOvertakingHighSpeed:
                    if (scoreManager.countOvertakingHighSpeed >= Chapters.Instance.GetCurrentRace().starsReqirements[GetCount()].countOnMission)
                    {
                        countTarget++;
                    }
                    countText.text = Mathf.Floor(scoreManager.countOvertakingHighSpeed) + string.Empty;
                    progressText.text = countText.text + "/" + Chapters.Instance.GetCurrentRace().starsReqirements[GetCount()].countOnMission + string.Empty;
                    prefficsText.text = "overtakes";
                    break;
                case Chapters.MissionType.CountOvertakingOnReverse:
                    if (scoreManager.countOvertakingReverse >= Chapters.Instance.GetCurrentRace().starsReqirements[GetCount()].countOnMission)
                    {
                        countTarget++;
                    }
                    countText.text = Mathf.Floor(scoreManager.countOvertakingReverse) + string.Empty;
                    progressText.text = countText.text + "/" + Chapters.Instance.GetCurrentRace().starsReqirements[GetCount()].countOnMission + string.Empty;
                    prefficsText.text = "overtakes";
                    break;
                case Chapters.MissionType.RideHighSpeedOnReverse:
                    if (scoreManager.distanceHighSpeedReverse >= Chapters.Instance.GetCurrentRace().starsReqirements[GetCount()].countOnMission)
                    {
                        countTarget++;
                    }
                    countText.text = Mathf.Floor(scoreManager.distanceHighSpeedReverse) + string.Empty;
                    progressText.text = countText.text + "/" + Chapters.Instance.GetCurrentRace().starsReqirements[GetCount()].countOnMission + " m";
                    prefficsText.text = "meters";
                    break;
            }

            // RideHighSpeed tints the counter by onReverse alone, while RideHighSpeedOnReverse
            // also needs speed above 100; other mission types keep their colour.
            if (Chapters.Instance.GetCurrentRace().starsReqirements[0].missionType == Chapters.MissionType.RideHighSpeed)
            {
                if (scoreManager.onReverse)
                {
                    ChangeColorYellow();
                }
                else
                {
                    ChangeColorWhite();
                }
            }
            else if (Chapters.Instance.GetCurrentRace().starsReqirements[0].missionType == Chapters.MissionType.RideHighSpeedOnReverse)
            {
                if (scoreManager.onReverse && scoreManager.player.speed > 100)
                {
                    ChangeColorYellow();
                }
                else
                {
                    ChangeColorWhite();
                }
            }

            // Stars are switched on by position, first through countTarget, with the index clamped
            // so a countTarget past 3 still lands on the last star.
            for (int i = 1; i <= countTarget; i++)
            {
                stars[Mathf.Clamp(i-1, 0, 2)].SetActive(true);
            }
        }
    }

    private void ChangeColorYellow()
    {
        // Eases toward the tint by 10 per second of frame time and keeps each text's current
        // alpha, so repeated calls fade the colour in over several frames.
        prefficsText.color = Color.Lerp(prefficsText.color, new Color(247 / 255f, 215 / 255f, 72 / 255f, prefficsText.color.a), 10 * Time.deltaTime);
        countText.color = Color.Lerp(countText.color, new Color(247 / 255f, 215 / 255f, 72 / 255f, countText.color.a), 10 * Time.deltaTime);
    }

    /// <summary>
    /// Same easing toward white, used on frames when the yellow condition fails.
    /// </summary>
    private void ChangeColorWhite()
    {
        prefficsText.color = Color.Lerp(prefficsText.color, new Color(255 / 255f, 255 / 255f, 255 / 255f, prefficsText.color.a), 10 * Time.deltaTime);
        countText.color = Color.Lerp(countText.color, new Color(255 / 255f, 255 / 255f, 255 / 255f, countText.color.a), 10 * Time.deltaTime);
    }
}
