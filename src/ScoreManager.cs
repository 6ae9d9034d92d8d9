/*
 * Scores forward travel of the player car, which moves toward negative z. Each frame the z
 * distance gained since the last frame is added to the score, with 0.3 of it added again above
 * speed 120 and again past the opposite-lane line; separate counters track distance and overtakes
 * in those conditions. Overtaking and TruckJump add point bonuses. Start chooses which GameManager
 * event triggers FinishGame, which packs the score or the mission counter into a StarRequirements
 * for the race's CheckResult and ends the race if it hasn't ended.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    [HideInInspector]
    public RCC_CarControllerV3 player;
    public float playerScore;
    public float distanceHighSpeed;
    public float distanceHighSpeedReverse;
    [HideInInspector]
    public float scoreToHighSpeed;
    public int countOvertaking;
    public int countOvertakingHighSpeed;
    public int countOvertakingReverse;
    [Header("Reverse")]
    public float lineXReverse;
    public float distanceReverse;
    [HideInInspector]
    public float scoreToReverse;
    public bool onReverse;
    [HideInInspector]
    public int countJumps;
    public bool countingScore = true;

    public Text scoreText;
    public Text distanceText;
    public Text multiplierText;

    public GameObject overtakingNotif;

    public GameObject jumpNotif;
    public GameObject highSpeedNotif;
    public GameObject oppositeLineNotif;

    [Header("High Speed")]
    float valueHighSpeed = 120f;
    private float coefficientHighSpeed = 1.3f;
    [Header("Overtaking")]
    private float addOvertaking = 100f;
    public float coefficientReverse = 1.3f;

    private float lastPosZ;
    private float startPosZ;

    private float addScoreOpposite;
    private float addScoreHighSpeed;

    // Use this for initialization
    void Start ()
    {
        player = GameManager.Instance.player;
        lastPosZ = player.transform.position.z;
        startPosZ = lastPosZ;

        GetRoadLines getRoadLines = FindObjectOfType(typeof(GetRoadLines)) as GetRoadLines;

        if(Chapters.Instance.GetCurrentRace().haveReverseLine)
        {
            // The lane line is the midpoint of the two middle entries of positionLineX; with lines
            // at -6, -2, 2, 6 it uses indices 1 and 2 and gives 0.
            lineXReverse = getRoadLines.positionLineX[getRoadLines.positionLineX.Length / 2 - 1] - (getRoadLines.positionLineX[getRoadLines.positionLineX.Length / 2 - 1] - getRoadLines.positionLineX[getRoadLines.positionLineX.Length / 2]) / 2;
        }
        else
        {
            // With no reverse line the threshold sits at x 100, so only positions above x 100
            // count as opposite lane.
            lineXReverse = 100;
        }

        GameManager.onEndRace += AchivRace;
        GameManager.onRestart += RestartCountingScore;

        // This test reads GameManager's current mode, while the TimeRace test below reads the
        // race's configured mode.
        if (GameManager.Instance.currentGameMode == GameManager.GameMode.Arcade || GameManager.Instance.currentGameMode == GameManager.GameMode.Mission)
        {
            GameManager.onCrash += FinishGame;
        }

        if(Chapters.Instance.GetCurrentRace().mode == GameManager.GameMode.TimeRace)
        {
            GameManager.onEndRace += FinishGame;
        }
    }

    void FinishGame()
    {
        Chapters.StarRequirements starRequirements = new Chapters.StarRequirements();
        // Points are filled only for Arcade and TimeRace races; the mission counter is chosen by
        // the first requirement's mission type, and other types leave it at its default.
        if (Chapters.Instance.GetCurrentRace().mode == GameManager.GameMode.Arcade || Chapters.Instance.GetCurrentRace().mode == GameManager.GameMode.TimeRace)
        {
            starRequirements.points = (int)playerScore;
        }
        switch (Chapters.Instance.GetCurrentRace().starsReqirements[0].missionType)
        {
            case Chapters.MissionType.RideOnReverse:
                starRequirements.countOnMission = distanceReverse;
                break;
            case Chapters.MissionType.CountOvertaking:
                starRequirements.countOnMission = countOvertaking;
                break;
            case Chapters.MissionType.RideHighSpeed:
                starRequirements.countOnMission = distanceHighSpeed;
                break;
            case Chapters.MissionType.CountOvertakingHighSpeed:
                starRequirements.countOnMission = countOvertakingHighSpeed;
                break;
            case Chapters.MissionType.CountOvertakingOnReverse:
                starRequirements.countOnMission = countOvertakingReverse;
                break;
            case Chapters.MissionType.RideHighSpeedOnReverse:
                starRequirements.countOnMission = distanceHighSpeedReverse;
                break;
        }
        Chapters.Instance.GetCurrentRace().CheckResult(starRequirements);
        Debug.Log("Check result " + starRequirements.points);

        // The guard keeps EndRace from being called again when endRace is already set.
        if (!GameManager.Instance.endRace)
        {
            GameManager.Instance.EndRace();
        }
    }

    void AchivRace()
    {
        
    }

    void OnDestroy()
    {
        GameManager.onEndRace -= AchivRace;
        GameManager.onRestart -= RestartCountingScore;
        // Removing a handler that was never added does nothing for C# events, so both removals are
        // harmless whichever subscription Start made.
        GameManager.onCrash -= FinishGame;
        GameManager.onEndRace -= FinishGame;
    }
	
	void Update ()
    {
        // Once the race ends, counting stays off until the restart event turns it back on.
        if (GameManager.Instance.endRace && countingScore)
        {
            countingScore = false;
        }

        if (distanceText)
        {
            // Distance from the start in thousands of units, floored to one decimal: 1234 units
            // travelled shows 1.2.
            distanceText.text = (Mathf.Floor((startPosZ - player.transform.position.z) / 100) / 10) + string.Empty;
        }

        if (countingScore)
        {
            // Positive only when the car moved toward negative z. Backward moves add nothing, and
            // lastPosZ is still updated below so they aren't made up later.
            float dist = lastPosZ - player.transform.position.z;

            if (dist > 0)
            {
                playerScore += dist;

                // Example: a dist of 10 above speed 120 on the opposite lane adds 10 + 3 + 3 = 16.
                if (player.speed > valueHighSpeed )
                {
                    addScoreHighSpeed += dist * (coefficientHighSpeed - 1);
                    scoreToHighSpeed += dist * (coefficientHighSpeed - 1);
                    playerScore += dist * (coefficientHighSpeed - 1);
                    distanceHighSpeed += dist;
                    if (player.transform.position.x > lineXReverse)
                    {
                        distanceHighSpeedReverse += dist;
                    }
                    if(highSpeedNotif && !highSpeedNotif.active)
                    {
                        highSpeedNotif.SetActive(true);
                    }
                }
                else if(addScoreHighSpeed != 0)
                {
                    // Runs once when a high-speed stretch ends: a nonzero addScoreHighSpeed marks
                    // the stretch, and zeroing it stops this branch from repeating.
                    if (highSpeedNotif)
                    {
                        highSpeedNotif.SetActive(false);
                    }
                    addScoreHighSpeed = 0;
                }

                // The opposite-lane bonus is independent of high speed and stacks with it;
                // onReverse stays true until a forward frame off the lane.
                if (player.transform.position.x > lineXReverse)
                {
                    addScoreOpposite += dist * (coefficientReverse - 1);
                    playerScore += dist * (coefficientReverse - 1);
                    distanceReverse += dist;
                    onReverse = true;
                    scoreToReverse += dist * (coefficientReverse - 1);
                    if (oppositeLineNotif && !oppositeLineNotif.active)
                    {
                        oppositeLineNotif.SetActive(true);
                    }
                }
                else if (addScoreOpposite != 0)
                {
                    onReverse = false;
                    addScoreOpposite = 0;
                    if (oppositeLineNotif)
                    {
                        oppositeLineNotif.SetActive(false);
                    }
                }

                // The multiplier, notifications and onReverse change only on frames with forward
                // movement, so they keep their last state while the car stands or rolls back.
                if (multiplierText)
                {
                    float summ = 0;
                    if (addScoreHighSpeed != 0)
                    {
                        summ += coefficientHighSpeed - 1;
                    }
                    if (onReverse)
                    {
                        summ += coefficientReverse - 1;
                    }

                    // Bonuses add together: high speed plus opposite lane gives 1 + 0.3 + 0.3,
                    // shown as "X1.6!" (seven digits at most, or the float's error shows).
                    multiplierText.text = "X" + (summ + 1).ToString("G7") + "!";
                    // With no bonus active, the multiplier label is blank instead of "X1!".
                    if (summ == 0)
                    {
                        multiplierText.text = string.Empty;
                    }
                }
            }
        }
        lastPosZ = player.transform.position.z;
        // The shown score is floored; playerScore keeps the fractions.
        scoreText.text = string.Empty + Mathf.Floor(playerScore);
    }

    public void TruckJump()
    {
        // Added even when counting has stopped, unlike Overtaking.
        playerScore += 100;
        countJumps++;
        jumpNotif.SetActive(true);
    }

    public void Overtaking(bool rightSide)
    {
        if (countingScore)
        {
            // Example: an overtake above speed 120 on the opposite lane scores 100 + 30 + 30 = 160
            // and raises all three overtake counters.
            playerScore += addOvertaking;
            if (player.speed > valueHighSpeed)
            {
                playerScore += addOvertaking * (coefficientHighSpeed - 1);
                countOvertakingHighSpeed++;
            }
            if (player.transform.position.x > lineXReverse)
            {
                playerScore += addOvertaking * (coefficientReverse - 1);
                countOvertakingReverse++;
            }
            if (overtakingNotif && overtakingNotif.GetComponent<RectTransform>())
            {
                // Puts the notification on the right or left by the sign of its anchored x,
                // keeping its distance from the anchor.
                if (rightSide)
                {
                    overtakingNotif.GetComponent<RectTransform>().anchoredPosition = new Vector2(Mathf.Abs(overtakingNotif.GetComponent<RectTransform>().anchoredPosition.x), overtakingNotif.GetComponent<RectTransform>().anchoredPosition.y);
                }
                else
                {
                    overtakingNotif.GetComponent<RectTransform>().anchoredPosition = new Vector2(-Mathf.Abs(overtakingNotif.GetComponent<RectTransform>().anchoredPosition.x), overtakingNotif.GetComponent<RectTransform>().anchoredPosition.y);
                }
            }
            if (overtakingNotif)
            {
                overtakingNotif.SetActive(true);
            }
            countOvertaking++;
        }
        // Logged even when counting is off and nothing was added.
        Debug.Log("Add overtaking score");
    }

    void EndCountingScore()
    {
        countingScore = false;
    }

    void RestartCountingScore()
    {
        countingScore = true;
    }
}
