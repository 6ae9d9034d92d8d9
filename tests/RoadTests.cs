/*
 * Builds an endless road from one-prefab pools and checks where pieces are placed and how tunnels
 * are built. It also checks that traffic left behind comes back ahead of the player. The player
 * drives toward -z, so ahead means a lower z.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Jobs 9 and 10: road and traffic.</summary>
public class RoadTests : WorldTest
{
    /// <summary>
    /// prefabWidth 100 sets the spacing, and probabilityTunel 1 allows tunnels. The player is moved
    /// to z only after a first frame.
    /// </summary>
    RoadGenerator Road(GameManager.GameMode mode, float z)
    {
        Launch();
        CurrentRace(0).mode = mode;
        PlayerCar();
        RoadGenerator road = Make<RoadGenerator>("Road", r =>
        {
            r.prefabWidth = 100;
            r.probabilityTunel = 1;
            r.roadList = Pool("R");
            r.tunelEntrance = Pool("E");
            r.tunelTile = Pool("T");
            r.tunelExit = Pool("X");
        });
        World.RunFrame(0.02f);
        GameManager.Instance.player.transform.position = new Vector3(0, 0, z);
        return road;
    }

    /// <summary>
    /// Each pool has one hidden prefab and an empty list that the generator fills.
    /// </summary>
    static RoadGenerator.RoadObject[] Pool(string name)
    {
        return new[] { new RoadGenerator.RoadObject { prefab = Hidden(name), objectsForPool = new List<GameObject>() } };
    }

    /// <summary>
    /// Collects the active pieces from all four pools front to back and hides them. It returns
    /// their initials R, E, T or X, so each call returns only the pieces placed since the last
    /// call.
    /// </summary>
    static string Take(RoadGenerator road)
    {
        GameObject[] placed = new[] { road.roadList, road.tunelEntrance, road.tunelTile, road.tunelExit }.SelectMany(p => p[0].objectsForPool)
            .Where(o => o.activeSelf).OrderByDescending(o => o.transform.position.z).ToArray();
        foreach (GameObject o in placed)
            o.SetActive(false);
        return string.Concat(placed.Select(o => o.name[0]));
    }

    [Fact]
    public void PoliceRoadPiecesArePlacedOneWidthApartAheadOfTheCarAndTheBot()
    {
        Transform bot = Make<RCC_AICarController>("Bot").transform;
        List<GameObject> pool = Road(GameManager.GameMode.Police, -100).roadList[0].objectsForPool;
        pool[0].SetActive(false);
        World.Run(0.1f);
        bot.position = new Vector3(0, 0, -300);
        World.Run(0.1f);
        // The five pieces sit 100 apart, from -70 to -470, reaching past the bot at -300.
        Assert.Equal(new float[] { -270, -70, -170, -370, -470 }, pool.Select(o => o.transform.position.z));
    }

    [Fact]
    public void TunnelsRunSevenToNineteenTilesBetweenEntranceAndExit()
    {
        // Starting at -1e7 keeps the generator placing pieces every frame.
        RoadGenerator road = Road(GameManager.GameMode.Arcade, -1e7f);
        string pieces = string.Empty;
        for (int i = 0; i < 4000; i++, World.RunFrame(0.02f))
            pieces += Take(road);
        // Every tunnel is an entrance, tiles and an exit. The last one may still be open.
        Assert.Matches("^(ET+X)+ET*$", pieces);
        // Each T+X match counts its tiles as the match length minus the exit.
        int[] tiles = Regex.Matches(pieces, "T+X").Select(m => m.Length - 1).ToArray();
        Assert.Equal(7, tiles.Min());
        Assert.Equal(19, tiles.Max());
    }

    [Fact]
    public void TrafficLeftFarBehindRespawnsAheadInItsLaneAtSeventyPercentSpeed()
    {
        Launch();
        Rigidbody player = PlayerCar().GetComponent<Rigidbody>();
        Rigidbody car = Make<Rigidbody>("Car", c => c.transform.position = new Vector3(2, 0.5f, 0));
        car.gameObject.AddComponent<AIRestart>();
        player.velocity = new Vector3(0, 0, -40);
        World.Run(3);
        // After 3 seconds at 40 the player is at -120, not yet far enough past for a respawn, so
        // the car stays at 0.
        Assert.Equal(0, car.transform.position.z);

        // Left 150 behind, the car comes back 75 ahead; the player overtakes it again, and again.
        for (int lap = 0; lap < 2; lap++)
        {
            int frames = 0;
            while (car.transform.position.z > player.transform.position.z && frames++ < 2000)
                World.RunFrame(0.02f);
            Assert.Equal(player.transform.position.z - 75, car.transform.position.z, 3);
            Assert.Equal(new Vector2(2, 0.5f), new Vector2(car.transform.position.x, car.transform.position.y));
            // -28 is 70% of the player's 40.
            Assert.Equal(-28, car.velocity.z, 3);
            while (car.transform.position.z < player.transform.position.z && frames++ < 2000)
                World.RunFrame(0.02f);
            // The frame cap keeps the loops finite. Staying under it proves the player passed the
            // car again.
            Assert.True(frames < 2000);
        }
    }
}
