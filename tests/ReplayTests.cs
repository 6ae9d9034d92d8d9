/*
 * Records a moving object's path and writes it on the Y key. It then starts a fresh world in the
 * same folder and plays the path back. The checks cover position and rotation, and that nothing is
 * logged for an object with no file.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Job 15: replay.</summary>
public class ReplayTests : WorldTest
{
    [Fact]
    public void ARecordedPathIsWrittenOnYAndPlayedBackToItsLastPointOnANewLaunch()
    {
        Rigidbody ghost = Make<Rigidbody>("Ghost", g =>
        {
            g.transform.position = new Vector3(1, 0, 0);
            g.transform.rotation = Quaternion.Euler(0, 30, 0);
            g.velocity = new Vector3(0, 0, -10);
            // saveData makes this object record its path each frame.
            g.gameObject.AddComponent<ReplayMoveObjects>().saveData = true;
        });
        World.Run(0.04f);
        World.keysDown.Add(KeyCode.Y);
        World.RunFrame(0.02f);

        // Resetting to the parent folder acts as a new launch that still sees the file just
        // written.
        World.Reset(Path.GetDirectoryName(Application.persistentDataPath));
        TextWriter stderr = Console.Error;
        StringWriter logged = new StringWriter();
        // Standard error is captured so the test can require that nothing was logged, including
        // for the object with no file.
        Console.SetError(logged);
        Transform replay = Make<ReplayMoveObjects>("Ghost", r =>
        {
            r.transform.position = new Vector3(1, 0, 0);
            r.enabledData = true;
        }).transform;
        // This object has no recording under its name.
        Make<ReplayMoveObjects>("NoFile", r => r.enabledData = true);
        World.Run(0.06f);
        // A tenth of the way to each point, 0, -0.2 and -0.4: z goes 0, -0.02, -0.058.
        Assert.Equal(0, Vector3.Distance(new Vector3(1, 0, -0.058f), replay.position), 4);
        Assert.Equal(30, replay.rotation.eulerAngles.y, 3);

        // Past the last point, -0.4, the object stays there.
        World.Run(3);
        Console.SetError(stderr);
        Assert.Equal(0, Vector3.Distance(new Vector3(1, 0, -0.4f), replay.position), 4);
        Assert.Equal("", logged.ToString());
    }
}
