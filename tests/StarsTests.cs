/*
 * Checks the star displays against Launch's targets: race 2 gives points 100, 200 and 300, race 1
 * gives overtake counts 2, 4 and 6, and race 4 gives kill times 30, 20 and 10. Race launches,
 * selects the race, adds a player car and returns a ScoreManager. Each test then adds a star
 * component, feeds it overtakes or clock time, and reads which of the three star objects are
 * active.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 2: stars by points, mission count and hunt time.</summary>
public class StarsTests : WorldTest
{
    /// <summary>
    /// Builds three star objects, all hidden or all shown; Lit reads their activeSelf back in the
    /// same order.
    /// </summary>
    static GameObject[] Stars(bool shown)
    {
        return Enumerable.Range(0, 3).Select(i => { GameObject star = new GameObject("Star"); star.SetActive(shown); return star; }).ToArray();
    }

    static bool[] Lit(GameObject[] stars)
    {
        return stars.Select(s => s.activeSelf).ToArray();
    }

    ScoreManager Race(int race)
    {
        Launch();
        CurrentRace(race);
        PlayerCar();
        return Make<ScoreManager>("Score", s =>
        {
            s.scoreText = Label();
            s.overtakingNotif = new GameObject("Overtaking");
        });
    }

    [Fact]
    public void PointsLightAStarForEachTargetReached()
    {
        ScoreManager score = Race(2);
        StarsShowFreeride stars = Make<StarsShowFreeride>("Stars", s => s.stars = Stars(false));
        World.RunFrame(0.02f);
        // Two overtakes are expected to pass the 100 and 200 targets but not the 300 one.
        score.Overtaking(true);
        score.Overtaking(true);
        World.Run(0.1f);
        Assert.Equal(new[] { true, true, false }, Lit(stars.stars));
    }

    [Fact]
    public void AMissionShowsItsCountAgainstTheNextTarget()
    {
        ScoreManager score = Race(1);
        StarsShowMissions stars = Make<StarsShowMissions>("Stars", s =>
        {
            s.stars = Stars(false);
            s.progressText = Label();
            s.countText = Label();
            s.prefficsText = Label();
        });
        World.RunFrame(0.02f);
        // Against the counts 2, 4 and 6, three overtakes light the first star, and the label shows
        // 3 against the next target of 4.
        for (int i = 0; i < 3; i++)
            score.Overtaking(true);
        World.Run(0.1f);
        Assert.Equal("3/4", stars.progressText.text);
        Assert.Equal(new[] { true, false, false }, Lit(stars.stars));
    }

    [Fact]
    public void HunterStarsDropAsTheClockPassesEachLimitAndTheClockStopsOnACrash()
    {
        Launch();
        CurrentRace(4);
        TimeRaceManager clock = Make<TimeRaceManager>("Clock");
        StarsShowHunter stars = Make<StarsShowHunter>("Stars", s =>
        {
            s.timeRaceManager = clock;
            s.progressText = Label();
            s.stars = Stars(true);
        });
        // At 10.5 s the clock has passed the third star's 10 s limit, so that star drops.
        World.Run(10.5f);
        Assert.Equal(new[] { true, true, false }, Lit(stars.stars));

        GameManager.Instance.Crash();
        // Twenty more seconds would pass both remaining limits, so unchanged stars show that the
        // clock stopped on the crash.
        World.Run(20);
        Assert.Equal(new[] { true, true, false }, Lit(stars.stars));

        GameManager.Instance.Restart();
        World.Run(10);
        Assert.Equal("<30 sec", stars.progressText.text);
        // Ten more seconds after Restart leave only the 30 s star lit, which the label names.
        Assert.Equal(new[] { true, false, false }, Lit(stars.stars));
    }
}
