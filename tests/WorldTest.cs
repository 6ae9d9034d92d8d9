using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a fresh world (objects, clock, PlayerPrefs, data folder) with a GameManager, as a
/// new launch has; the helpers build what a scene would hold.
/// </summary>
public abstract class WorldTest
{
    protected WorldTest()
    {
        World.Reset();
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
        InternetConnection.Instance.isConnect = true;
        // Listeners of an earlier test's race are dropped, as leaving a race does.
        Make<GameManager>("GameManager").ExitGameplay();
    }

    /// <summary>A scene object: the component gets its inspector values before the object wakes.</summary>
    protected static T Make<T>(string name, Action<T> inspector = null) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        T component = go.AddComponent<T>();
        if (inspector != null)
            inspector(component);
        go.SetActive(true);
        return component;
    }

    protected static Text Label(string name = "Text")
    {
        return new GameObject(name).AddComponent<Text>();
    }

    protected static GameObject Hidden(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>The race's car, tagged "Player", with its Rigidbody.</summary>
    protected static RCC_CarControllerV3 PlayerCar(float x = -2, float z = 0)
    {
        GameObject car = new GameObject("Player");
        car.tag = "Player";
        car.transform.position = new Vector3(x, 0, z);
        car.AddComponent<Rigidbody>();
        return car.AddComponent<RCC_CarControllerV3>();
    }

    /// <summary>
    /// The bootstraps with their inspector data. Chapter 0: Arcade with an opposite lane, a mission
    /// of overtakes, a time race, a bot duel, a hunt; chapter 1 is locked; stars pay 100, 200, 300.
    /// Three class-A cars, the first bought, the last free; 1000 cash.
    /// </summary>
    protected static void Launch()
    {
        Make<GameDataMono>("GameData", d =>
        {
            d.initChapters.chapters = new Chapters.Chapter[]
            {
                new Chapters.Chapter { races = new Chapters.RaceParametrs[]
                {
                    Race(GameManager.GameMode.Arcade, true, i => new Chapters.StarRequirements { points = new[] { 100, 300, 600 }[i] }),
                    Race(GameManager.GameMode.Mission, false, i => new Chapters.StarRequirements { countOnMission = 2 * (i + 1), missionType = Chapters.MissionType.CountOvertaking }),
                    Race(GameManager.GameMode.TimeRace, false, i => new Chapters.StarRequirements { points = 100 * (i + 1) }),
                    Race(GameManager.GameMode.Bot, false, i => new Chapters.StarRequirements { hpBot = 30 }),
                    Race(GameManager.GameMode.Hunter, false, i => new Chapters.StarRequirements { timeToKill = 30 - 10 * i })
                } },
                new Chapters.Chapter { isLoked = true, races = new Chapters.RaceParametrs[] { Race(GameManager.GameMode.Arcade, false, i => new Chapters.StarRequirements()) } }
            };
            d.initCarManager.cars = new CarManager.CarParametrs[]
            {
                new CarManager.CarParametrs { isOpened = true, isBought = true },
                new CarManager.CarParametrs { cost = 5000, isOpened = true },
                new CarManager.CarParametrs { cost = 0, isOpened = true }
            };
            d.initPurchaser.cash = 1000;
        });
        Make<QualityManagerMono>("Quality", q =>
        {
            q.init.levelsQuality[0] = new QualityManager.QualityStep();
            q.init.levelsQuality[1] = new QualityManager.QualityStep { rain = true, lightsOnLevel = true };
            q.init.levelsQuality[2] = new QualityManager.QualityStep { rain = true, lightsOnLevel = true, trafficInsideGlass = true, postEffects = true };
        });
        Make<SettingsManagerMono>("Settings");
    }

    // A race whose three stars pay 100, 200 and 300.
    static Chapters.RaceParametrs Race(GameManager.GameMode mode, bool reverse, Func<int, Chapters.StarRequirements> star)
    {
        Chapters.RaceParametrs race = new Chapters.RaceParametrs { mode = mode, haveReverseLine = reverse };
        for (int i = 0; i < 3; i++)
        {
            race.starsReqirements[i] = star(i);
            race.starsReqirements[i].mode = mode;
            race.starsReqirements[i].prize = 100 * (i + 1);
        }
        return race;
    }

    protected static Chapters.RaceParametrs CurrentRace(int race)
    {
        Chapters.Instance.currentRace = race;
        GameManager.Instance.currentGameMode = Chapters.Instance.GetCurrentRace().mode;
        return Chapters.Instance.GetCurrentRace();
    }
}
