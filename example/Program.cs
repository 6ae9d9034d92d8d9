// The start. No engine runs here, so this does the engine's part and no more: it builds what the menu
// scene and then the race scene hold, presses the buttons a player would, drives the car and reports
// its crash, and prints what the game shows and saves. A second launch reads the saved files back.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        // The folder is deleted recursively, with everything an earlier run of this program left
        // in it, before it is handed to World.Reset.
        string folder = Path.Combine(Path.GetTempPath(), "traffic-racing-example");
        if (Directory.Exists(folder))
            Directory.Delete(folder, true);

        // Menu scene: the bootstraps, the race card and its window.
        World.Reset(folder);
        Bootstraps();
        // Make fills the fields before the object wakes. When the fade raises onCompeteOut, the
        // window's LoadScene runs.
        RaceWindow window = Make<RaceWindow>("RaceWindow", w =>
        {
            w.typeRaceText = Label("TypeRace");
            w.animChangeScene = Make<FadeUI>("AnimChangeScene", f => f.gameObject.AddComponent<CanvasGroup>()).gameObject;
            w.animChangeScene.GetComponent<FadeUI>().onCompeteOut.AddListener(w.LoadScene);
            w.lock1Level = new GameObject("Lock1Level");
            w.lock2Level = new GameObject("Lock2Level");
        });
        // The window is switched off after waking; the card reaches it through its RaceWindow
        // field.
        window.gameObject.SetActive(false);
        RaceRect card = Make<RaceRect>("RaceRect", r =>
        {
            r.targetRaceText = Label("Target");
            r.RaceWindow = window.gameObject;
        });
        // One 0.02-second frame runs before the card's label and the wallet are read. The cash
        // starts at the bootstrap's 1000 unless a saved wallet replaced it.
        World.RunFrame(0.02f);
        Console.WriteLine("Race card target: " + card.targetRaceText.text + ", cash " + GamePurchaseManager.Instance.GetCash());

        card.Play();
        Console.WriteLine("Race window: " + window.typeRaceText.text);
        window.CheckLocation(0);
        // Half a second of frames runs before the requested level and the prefs are read.
        World.Run(0.5f);
        Console.WriteLine("Requested " + World.requestedLevel + " to load " + PlayerPrefs.GetString("LoadLevelName") + ", games played " + PlayerPrefs.GetInt("CountGames"));

        // Race scene: the player's car, the lanes, the score and its stars, the second chance.
        GameObject car = new GameObject("Player");
        // GameManager.player finds the car by this tag.
        car.tag = "Player";
        Rigidbody body = car.AddComponent<Rigidbody>();
        // The controller's speed reads this Rigidbody's velocity and multiplies it by 3.6.
        car.AddComponent<RCC_CarControllerV3>();
        car.transform.position = new Vector3(-2, 0, 0);
        // These are the four lanes from left to right; x = -2 puts the car in the second lane.
        Make<GetRoadLines>("Road", r => r.positionLineX = new float[] { -6, -2, 2, 6 });
        ScoreManager score = Make<ScoreManager>("ScoreManager", s =>
        {
            s.scoreText = Label("Score");
            s.distanceText = Label("Distance");
            s.multiplierText = Label("Multiplier");
            s.overtakingNotif = new GameObject("OvertakingNotif");
            s.overtakingNotif.AddComponent<RectTransform>();
        });
        StarsShowFreeride stars = Make<StarsShowFreeride>("Stars", s =>
        {
            // StarsShowFreeride's stars array is used as it already exists; only its first three
            // slots are filled. The stars start unlit, and the lit ones are counted after the
            // crash.
            for (int i = 0; i < 3; i++)
            {
                s.stars[i] = new GameObject("Star" + i);
                s.stars[i].SetActive(false);
            }
        });
        SecondChanseController secondChance = Make<SecondChanseController>("SecondChanse", c =>
        {
            c.canvasSecondChanse = new GameObject("CanvasSecondChanse");
            c.canvasFinishScreen = new GameObject("CanvasFinishScreen");
            c.canvasSecondChanse.SetActive(false);
            c.canvasFinishScreen.SetActive(false);
            c.canvasGamePlay = Make<FadeUI>("CanvasGamePlay", f => f.gameObject.AddComponent<CanvasGroup>()).gameObject;
        });

        // The car moves along negative z at 40 m/s, which the first report shows as 144 km/h.
        body.velocity = new Vector3(0, 0, -40);
        World.Run(2.52f);
        Report("At " + body.velocity.magnitude * 3.6f + " km/h in the own lane", score, car);
        // Only x changes, to the third lane, so the distance already covered along z is kept.
        car.transform.position = new Vector3(2, 0, car.transform.position.z);
        World.Run(2.5f);
        Report("Then in the opposite lane", score, car);
        score.Overtaking(false);
        World.RunFrame(0.02f);
        Report("Overtaking there", score, car);

        // Crash sets the crash flag and raises onCrash for whatever the race scene subscribed.
        GameManager.Instance.Crash();
        World.RunFrame(0.02f);
        int lit = 0;
        foreach (GameObject star in stars.stars)
            lit += star.activeSelf ? 1 : 0;
        // The race is in Arcade mode, so the record prints as points. With the thresholds
        // 100/300/600, a score of 350 would light 2 stars and pay 100 + 200.
        Console.WriteLine("Crash: stars lit " + lit + ", record " + Chapters.Instance.GetCurrentRace().lastRecord.GetTargetString()
            + ", cash " + GamePurchaseManager.Instance.GetCash() + ", race ended " + GameManager.Instance.endRace
            + ", second chance offered " + secondChance.canvasSecondChanse.activeSelf + ", finish screen " + secondChance.canvasFinishScreen.activeSelf);
        secondChance.LoadMenu();
        Console.WriteLine("Requested " + World.requestedLevel + " to load " + PlayerPrefs.GetString("LoadLevelName"));
        foreach (string file in Directory.GetFiles(Application.persistentDataPath))
            Console.WriteLine("Saved " + Path.GetFileName(file) + " (" + new FileInfo(file).Length + " bytes)");

        // Second launch: the bootstraps read the files back.
        World.Reset(folder);
        Bootstraps();
        ShowStars total = Make<ShowStars>("Stars", s => s.text = Label("StarsTotal"));
        World.RunFrame(0.02f);
        Console.WriteLine("Next launch: record " + Chapters.Instance.GetCurrentRace().lastRecord.GetTargetString()
            + ", stars " + total.text.text + ", cash " + GamePurchaseManager.Instance.GetCash());
    }

    // What the menu scene's bootstraps hold in their inspector fields.
    static void Bootstraps()
    {
        Make<GameDataMono>("GameData", d =>
        {
            // This is one chapter with one Arcade race that has a reverse lane. Its three stars
            // need 100, 300 and 600 points and pay 100, 200 and 300.
            d.initChapters.chapters = new Chapters.Chapter[] { new Chapters.Chapter { races = new Chapters.RaceParametrs[] { new Chapters.RaceParametrs
            {
                mode = GameManager.GameMode.Arcade,
                haveReverseLine = true,
                starsReqirements = new Chapters.StarRequirements[]
                {
                    new Chapters.StarRequirements { points = 100, prize = 100 },
                    new Chapters.StarRequirements { points = 300, prize = 200 },
                    new Chapters.StarRequirements { points = 600, prize = 300 }
                }
            } } } };
            // These are indexed by PlayerCar: the first car is owned, the second can be bought for
            // 5000, and the third is neither opened nor bought.
            d.initCarManager.cars = new CarManager.CarParametrs[]
            {
                new CarManager.CarParametrs { isOpened = true, isBought = true },
                new CarManager.CarParametrs { cost = 5000, isOpened = true },
                new CarManager.CarParametrs { cost = 8000 }
            };
            d.initPurchaser.cash = 1000;
        });
        Make<QualityManagerMono>("Quality", q =>
        {
            for (int i = 0; i < 3; i++)
                q.init.levelsQuality[i] = new QualityManager.QualityStep { rain = i > 0, postEffects = i == 2 };
        });
        Make<SettingsManagerMono>("Settings", s => { });
        Make<GameManager>("GameManager", g => { });
    }

    // A scene object: its component gets its inspector values before the object wakes.
    static T Make<T>(string name, Action<T> inspector) where T : Component
    {
        GameObject go = new GameObject(name);
        // An inactive object does not wake, so the inspector values are in place before Awake.
        // GameDataMono.Awake, for one, installs initChapters right away.
        go.SetActive(false);
        T component = go.AddComponent<T>();
        inspector(component);
        go.SetActive(true);
        return component;
    }

    static Text Label(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }

    static void Report(string what, ScoreManager score, GameObject car)
    {
        // The car drives toward negative z, so -z is the distance covered in metres.
        Console.WriteLine(what + ", " + (-car.transform.position.z).ToString("0.0") + " m in all: score " + score.scoreText.text
            + ", distance " + score.distanceText.text + " km, multiplier " + score.multiplierText.text);
    }
}
