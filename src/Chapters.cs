using System;
using UnityEngine;

/// <summary>
/// The chapters of races, with each race's star requirements and best result. Saved by SaveLoadData.
/// </summary>
[Serializable]
public class Chapters
{
    public static Chapters Instance;

    public Chapter[] chapters;
    public int currentChapter;
    public int currentRace;
    public int countStars;

    public enum MissionType
    {
        RideOnReverse,
        CountOvertaking,
        RideHighSpeed,
        CountOvertakingHighSpeed,
        CountOvertakingOnReverse,
        RideHighSpeedOnReverse
    }

    [Serializable]
    public class Chapter
    {
        public bool isLoked;
        public RaceParametrs[] races;
    }

    /// <summary>
    /// What one star asks for, or one result of a race.
    /// </summary>
    [Serializable]
    public class StarRequirements
    {
        public GameManager.GameMode mode;
        public MissionType missionType;
        public int points;
        public float countOnMission;
        public int prize;

        public float time;
        public float distanceToFinish;
        public int placeBot;
        public float hpBot;
        public float timeToKill;

        public float pursuitDelay;
        public float pursuitMinSpeed;
        public float pursuitTimeToWin;
        public float pursuitTime;

        public int countCheckpoints;
        public int distanceStartCheckpoints;
        public int distanceBetweenCheckpoints;
        public int distanceAddBetweenCheckpoints;
        public float addTimeCheckpoints;
        public float startTimeCheckpoints;

        /// <summary>
        /// "value unit": points, or for a mission metres or overtakes by its type.
        /// </summary>
        public string GetTargetString()
        {
            if (mode != GameManager.GameMode.Mission)
            {
                return points + " points";
            }
            switch (missionType)
            {
                case MissionType.CountOvertaking:
                case MissionType.CountOvertakingHighSpeed:
                case MissionType.CountOvertakingOnReverse:
                    return Mathf.Floor(countOnMission) + " overtakes";
                default:
                    return Mathf.Floor(countOnMission) + " m";
            }
        }
    }

    [Serializable]
    public class RaceParametrs
    {
        public enum LevelsName
        {
            Level00,
            Level01,
            Level02
        }

        public GameManager.GameMode mode;
        public bool haveReverseLine;
        public LevelsName levelName;
        public StarRequirements[] starsReqirements = new StarRequirements[3];
        public StarRequirements lastRecord = new StarRequirements();

        /// <summary>
        /// Points count in Arcade and TimeRace, the mission's count in Mission.
        /// </summary>
        float Value(StarRequirements result)
        {
            return mode == GameManager.GameMode.Mission ? result.countOnMission : result.points;
        }

        /// <summary>
        /// Stars in order, as far as the result reaches; a race not yet played has none.
        /// </summary>
        internal int CountStars(StarRequirements result)
        {
            int stars = 0;
            while (stars < starsReqirements.Length && Value(result) > 0 && Value(result) >= Value(starsReqirements[stars]))
            {
                stars++;
            }
            return stars;
        }

        /// <summary>
        /// Pays the prize of each star the result reaches for the first time, keeps the better
        /// record and saves.
        /// </summary>
        public void CheckResult(StarRequirements result)
        {
            for (int i = CountStars(lastRecord); i < CountStars(result); i++)
            {
                GamePurchaseManager.Instance.GetPrize(starsReqirements[i].prize);
            }
            if (Value(result) > Value(lastRecord))
            {
                result.mode = mode;
                result.missionType = starsReqirements[0].missionType;
                lastRecord = result;
            }
            SaveLoadData.SaveChaters();
        }
    }

    public Chapter GetCurrentChapter()
    {
        return chapters[currentChapter];
    }

    public RaceParametrs GetCurrentRace()
    {
        return GetCurrentChapter().races[currentRace];
    }

    /// <summary>
    /// Counts into countStars the stars of every race's record.
    /// </summary>
    public void SumStars()
    {
        countStars = 0;
        foreach (Chapter chapter in chapters)
        {
            foreach (RaceParametrs race in chapter.races)
            {
                countStars += race.CountStars(race.lastRecord);
            }
        }
    }
}
