/*
 * Checks three camera scripts: the menu camera easing to a chosen point, the pause camera
 * following the car while the time scale is zero, and the intro easing from CameraFrom to CameraTo
 * before RCC_Camera is enabled.
 */
using UnityEngine;
using Xunit;

/// <summary>Job 12: cameras.</summary>
public class CameraTests : WorldTest
{
    static Transform Point(string name, float x)
    {
        Transform t = new GameObject(name).transform;
        t.position = new Vector3(x, 2, 5);
        return t;
    }

    [Fact]
    public void TheMenuCameraEasesToTheChosenPoint()
    {
        CameraPosition cam = Make<CameraPosition>("Camera", c => c.points = new[] { Point("Garage", 0), Point("Races", 10) });
        cam.ChangePoint(1);
        World.Run(2);
        Assert.Equal(0, Vector3.Distance(new Vector3(10, 2, 5), cam.transform.position), 3);
    }

    [Fact]
    public void ThePauseViewFollowsTheCarWhileTimeIsStopped()
    {
        PlayerCar(-2, -50);
        Transform cam = new GameObject("Rig").transform;
        new GameObject("Child").transform.SetParent(cam);
        Camera lens = new GameObject("Lens").AddComponent<Camera>();
        lens.transform.SetParent(cam);
        lens.fieldOfView = 90;
        Time.timeScale = 0;
        Make<PauseCamera>("Pause", p => { p.cam = cam; p.posOffset = new Vector3(0, 3, 6); p.speed = 5; });
        World.Run(3);
        // The expected (−2, 3, −44) is the car's place plus the offset (0, 3, 6), and it is
        // reached with timeScale 0, so the follow cannot rest on scaled time.
        Assert.Equal(0, Vector3.Distance(new Vector3(-2, 3, -44), cam.position), 3);
        Assert.Equal(60, lens.fieldOfView, 3);
    }

    [Fact]
    public void TheIntroEasesFromCameraFromToCameraToThenRccCameraTakesOver()
    {
        Point("CameraFrom", 0);
        Point("CameraTo", 10);
        Transform cam = new GameObject("Camera").transform;
        cam.position = new Vector3(0, 1, -4);
        RCC_Camera rcc = null;
        Make<StartMoveCamera>("Rig", s =>
        {
            (rcc = s.gameObject.AddComponent<RCC_Camera>()).enabled = false;
            s.cam = cam;
            s.points = new[] { new StartMoveCamera.CameraPoint() };
        });
        World.Run(0.5f);
        // Half a second is 25 frames of 0.02 s, and each frame closes 2% of the gap to x 10, which
        // leaves 0.98^25 of the gap.
        Assert.Equal(10 * (1 - System.Math.Pow(0.98, 25)), cam.position.x, 3);

        World.Run(0.6f);
        Assert.True(rcc.enabled);
        // Once the intro is over, the camera is back where it started.
        Assert.Equal(new Vector3(0, 1, -4), cam.position);
    }
}
