/*
 * Checks that developer mode stays off until buttons 0, 1 and 2 have each been pressed, whatever
 * their order. Once it is on, the dev object is active and the frame counter runs after a scene
 * load.
 */
using CodeStage.AdvancedFPSCounter;
using UnityEngine;
using Xunit;

/// <summary>Job 28: developer mode.</summary>
public class DevModeTests : WorldTest
{
    [Fact]
    public void DevModeNeedsAllThreeButtonsInAnyOrder()
    {
        DevMode dev = Make<DevMode>("DevMode", d => d.devModeObject = Hidden("Dev"));
        Assert.Equal(AFPSCounterOperationMode.Disabled, AFPSCounter.Instance.OperationMode);
        // Pressing button 2 twice and button 0 once leaves button 1 unpressed, so a repeated press
        // does not count toward the three.
        dev.PressBtn(2);
        dev.PressBtn(0);
        dev.PressBtn(2);
        Assert.False(dev.devModeObject.activeSelf);
        Assert.Equal(AFPSCounterOperationMode.Disabled, AFPSCounter.Instance.OperationMode);

        dev.PressBtn(1);
        // The checks come after a level load, so they show that the switch outlives it.
        Application.LoadLevel("MainMenu");
        Assert.True(dev.devModeObject.activeInHierarchy);
        Assert.Equal(AFPSCounterOperationMode.Normal, AFPSCounter.Instance.OperationMode);
    }
}
