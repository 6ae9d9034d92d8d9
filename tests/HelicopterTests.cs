/*
 * Drives a helicopter after a fleeing player, then checks the catch, the lift when the race ends,
 * and the release. The checks use positions and the magnet's scale.
 */
using UnityEngine;
using Xunit;

/// <summary>Job 11: helicopter.</summary>
public class HelicopterTests : WorldTest
{
    [Fact]
    public void TheHelicopterChasesCatchesTheStoppedPlayerAndClimbsWithIt()
    {
        Rigidbody player = Make<Rigidbody>("Player", p => p.gameObject.AddComponent<SetPlayerOnTraffic>());
        Transform magnet = new GameObject("Magnet").transform;
        Rigidbody heli = Make<Rigidbody>("Helicopter", h =>
        {
            h.transform.position = new Vector3(0, 10, 20);
            h.gameObject.AddComponent<HelicopterController>().speed = 10;
            h.gameObject.AddComponent<HelicopterMagnite>().magnite = magnet;
        });
        // The player flees along -z at 30 while the helicopter starts 20 ahead and 10 up. After 20
        // seconds it must be within 15 along z.
        player.velocity = new Vector3(0, 0, -30);
        World.Run(20);
        Assert.InRange(heli.transform.position.z - player.transform.position.z, -15, 15);

        heli.SendMessage("StartCatch");
        player.velocity = Vector3.zero;
        World.Run(5);
        Assert.InRange(heli.transform.position.z - player.transform.position.z, -7, 7);
        Assert.Equal(Vector3.zero, heli.velocity);
        // During the catch the magnet's y scale sits at 1, to two decimals.
        Assert.Equal(1, magnet.localScale.y, 2);

        GameManager.Instance.EndRace();
        World.Run(2);
        // After the race ends the helicopter holds height 20, with the player hanging about 7
        // below it.
        Assert.Equal(20, heli.transform.position.y, 0);
        Assert.Equal(0, Vector3.Distance(heli.transform.position - Vector3.up * 7, player.transform.position), 3);

        heli.SendMessage("EndCatch");
        World.Run(3);
        // After the release the magnet shrinks back to between 0.1 and 0.2.
        Assert.InRange(magnet.localScale.y, 0.1f, 0.2f);
    }
}
