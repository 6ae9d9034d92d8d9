/*
 * Starts a race on a road with four lanes at x -6, -2, 2 and 6, and drives the player car straight
 * along -z. It checks score, distance, the opposite-lane multiplier, bonuses for overtakes and
 * jumps, and how crashes or the race end store the result in Chapters. Stored results are reloaded
 * from disk.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Job 1: scoring, and the race result through Chapters.</summary>
public class ScoreTests : WorldTest
{
    RCC_CarControllerV3 car;

    /// <summary>
    /// Picks the race by index and places the car at lane position x before the score manager is
    /// made.
    /// </summary>
    ScoreManager Race(int race, float x = -2)
    {
        Launch();
        CurrentRace(race);
        car = PlayerCar(x);
        Make<GetRoadLines>("Road", r => r.positionLineX = new float[] { -6, -2, 2, 6 });
        ScoreManager score = Make<ScoreManager>("Score", s =>
        {
            s.scoreText = Label();
            s.distanceText = Label();
            s.multiplierText = Label();
            s.overtakingNotif = new GameObject("Overtaking");
            s.jumpNotif = new GameObject("Jump");
        });
        World.RunFrame(0.02f);
        return score;
    }

    /// <summary>
    /// Speed is applied along -z, the direction of travel.
    /// </summary>
    void Drive(float speed, float seconds)
    {
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -speed);
        World.Run(seconds);
    }

    [Fact]
    public void FastDrivingScoresAndTheCrashKeepsTheResult()
    {
        ScoreManager score = Race(0);
        Drive(40, 2.52f);

        // 40 m/s for 2.52 seconds is about 100.8 m, shown as "0.1". With X1.3 in the opposite lane
        // the score reads 131.
        Assert.Equal("131", score.scoreText.text);
        Assert.Equal("0.1", score.distanceText.text);
        Assert.Equal("X1.3!", score.multiplierText.text);

        GameManager.Instance.Crash();
        Assert.True(GameManager.Instance.endRace);
        Assert.Equal("131 points", Chapters.Instance.GetCurrentRace().lastRecord.GetTargetString());
        // A crash ends a points race and pays out, and the result survives a reload.
        Assert.Equal(1100, GamePurchaseManager.Instance.GetCash());

        Chapters.Instance = null;
        SaveLoadData.LoadChapters();
        Assert.Equal(131, Chapters.Instance.chapters[0].races[0].lastRecord.points);
    }

    [Fact]
    public void TheOppositeLaneStartsPastTheMiddleLanesMidpoint()
    {
        ScoreManager score = Race(0, 0.5f);
        Drive(10, 1);
        // At x 0.5, past the midpoint 0 between lanes -2 and 2, the lane counts as opposite. 10
        // m/s for 1 second scores 10 × 1.3 = 13.
        Assert.Equal("X1.3!", score.multiplierText.text);
        Assert.Equal(13, score.playerScore, 1);

        car.transform.position = new Vector3(-0.5f, 0, car.transform.position.z);
        Drive(10, 1);
        Assert.Equal(string.Empty, score.multiplierText.text);
        // At -0.5 there is no multiplier, and the opposite-lane distance stays at the 10 from the
        // first drive.
        Assert.Equal(10, score.distanceReverse, 1);

        car.transform.position = new Vector3(0.5f, 0, car.transform.position.z);
        Drive(40, 0.5f);
        // At 40 m/s the multiplier rises to X1.6.
        Assert.Equal("X1.6!", score.multiplierText.text);
    }

    [Fact]
    public void ARaceWithoutOppositeLaneGivesNoLaneBonus()
    {
        ScoreManager score = Race(2, 6);
        Drive(10, 1);
        // Race 2 has no opposite lane, so even x 6 scores a plain 10.
        Assert.Equal(10, score.playerScore, 1);
        Assert.Equal(0, score.distanceReverse);
    }

    [Fact]
    public void OvertakesAndTruckJumpsAddTheirPoints()
    {
        ScoreManager score = Race(0);
        score.Overtaking(true);
        Assert.Equal(100, score.playerScore);
        car.transform.position = new Vector3(2, 0, 0);
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -40);
        score.Overtaking(false);
        // The second overtake is in the opposite lane at 40 and adds 160. It counts as both
        // high-speed and opposite-lane.
        Assert.Equal(260, score.playerScore, 1);
        Assert.Equal(new[] { 2, 1, 1 }, new[] { score.countOvertaking, score.countOvertakingHighSpeed, score.countOvertakingReverse });
        score.TruckJump();
        // A truck jump adds 100.
        Assert.Equal(360, score.playerScore, 1);
    }

    [Fact]
    public void ATimeRaceIsScoredWhenItEndsNotOnACrash()
    {
        ScoreManager score = Race(2);
        Drive(10, 1.52f);
        GameManager.Instance.Crash();
        // In this timed race a crash neither ends it nor records points.
        Assert.False(GameManager.Instance.endRace);
        Assert.Equal(0, Chapters.Instance.GetCurrentRace().lastRecord.points);

        GameManager.Instance.EndRace();
        // Ending it records 10 × 1.52 = 15.2, stored as 15, and writes the chapters file.
        Assert.Equal(15, Chapters.Instance.GetCurrentRace().lastRecord.points);
        Assert.True(File.Exists(Application.persistentDataPath + "/chaptersTrafficData.wl"));
    }

    [Fact]
    public void AMissionCountsItsTypeAndPaysOnlyNewStars()
    {
        ScoreManager score = Race(1);
        for (int i = 0; i < 4; i++)
            score.Overtaking(true);
        GameManager.Instance.Crash();
        Chapters.RaceParametrs race = Chapters.Instance.GetCurrentRace();
        Assert.Equal("4 overtakes", race.lastRecord.GetTargetString());
        // Four overtakes complete the mission, and cash reaches 1300.
        Assert.Equal(1300, GamePurchaseManager.Instance.GetCash());

        race.CheckResult(new Chapters.StarRequirements { countOnMission = 1 });
        race.CheckResult(new Chapters.StarRequirements { countOnMission = 6 });
        Assert.Equal(6, race.lastRecord.countOnMission);
        // A worse result of 1 changes nothing. A result of 6 replaces the record and adds 300 for
        // the new stars.
        Assert.Equal(1600, GamePurchaseManager.Instance.GetCash());
    }
}
