/*
 * Runs the nitro jump on a player car. The tests check when the jump button works, how long the
 * boost lasts, that one car starts with the jump already on, and when the nitro tutorial freezes
 * time. Each test starts a race with a JumpController made a child of the car.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 7 and 8: the nitro jump and its tutorial.</summary>
public class NitroTests : WorldTest
{
    RCC_CarControllerV3 car;

    /// <summary>
    /// The chosen car is set before the player car is made, so the car is built as that model.
    /// </summary>
    JumpController Race(CarManager.PlayerCar chosen)
    {
        Launch();
        CarManager.Instance.currentCar = chosen;
        car = PlayerCar();
        car.gameObject.AddComponent<ConstantForce>();
        return Make<JumpController>("Jump", j =>
        {
            j.transform.SetParent(car.transform);
            // The trampoline starts hidden, so being shown proves the jump happened.
            j.trampline = Hidden("Trampline");
        });
    }

    [Fact]
    public void AFullBarJumpsForFiveSeconds()
    {
        JumpController jump = Race(CarManager.PlayerCar.Formula_One);
        JumpEnableBtn button = Make<JumpEnableBtn>("JumpButton", b => b.filledImg = new GameObject("Bar").AddComponent<Image>());
        // The fill bar starts empty.
        button.filledImg.fillAmount = 0;
        UICountJump count = Make<UICountJump>("Nitro", c => c.countJumpText = Label());
        // At 19.5 seconds the button does nothing, even with nitro in stock. One second later it
        // works, so it becomes ready between those times.
        World.Run(19.5f);
        GamePurchaseManager.Instance.nitro = 2;
        button.EnableJump();
        Assert.False(jump.trampline.activeSelf);

        World.Run(1);
        button.EnableJump();
        // While jumping the boost input is 2.5, and the jump is counted in prefs.
        Assert.Equal(2.5f, car.boostInput);
        Assert.True(jump.trampline.activeSelf && GameManager.Instance.useJump);
        Assert.Equal("2", count.countJumpText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("UsingNitro"));

        // The jump is still on at 4.9 seconds and off by 5.1. The boost is back at 1 and the
        // trampoline is hidden.
        World.Run(4.9f);
        Assert.True(GameManager.Instance.useJump);
        World.Run(0.2f);
        Assert.Equal(1, car.boostInput);
        Assert.False(jump.trampline.activeSelf || GameManager.Instance.useJump);

        count.TestAddJumps();
        Assert.Equal("5", count.countJumpText.text);
    }

    [Fact]
    public void TheFlipFlopJumpsFromTheStart()
    {
        JumpController jump = Race(CarManager.PlayerCar.FlipFlop);
        // On this car the jump is on after one frame without the trampoline showing.
        World.RunFrame(0.02f);
        Assert.True(GameManager.Instance.useJump);
        Assert.False(jump.trampline.activeSelf);
    }

    [Fact]
    public void AfterTwoGamesACarAheadStopsTimeUntilTheJumpIsUsed()
    {
        JumpController jump = Race(CarManager.PlayerCar.Formula_One);
        GameObject tutorial = Hidden("Tutorial");
        new GameObject("Hint").transform.SetParent(tutorial.transform);
        new GameObject("Done").transform.SetParent(tutorial.transform);
        Make<CheckTutorialNitro>("CheckTutorial", c => c.tutorial = tutorial);
        GameObject traffic = new GameObject("Traffic");
        // The traffic car is tagged "Car" and has a collider, placed just ahead of the player's -z
        // path.
        traffic.tag = "Car";
        traffic.transform.position = new Vector3(-2, 1, -6);
        traffic.AddComponent<BoxCollider>();
        PlayerPrefs.SetInt("CountGames", 2);
        // With 2 games played nothing shows, but with 3 the tutorial opens on its first child and
        // time is nearly stopped.
        World.Run(0.1f);
        Assert.False(tutorial.activeSelf);

        PlayerPrefs.SetInt("CountGames", 3);
        World.Run(0.1f);
        Assert.True(tutorial.activeSelf && tutorial.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Time.timeScale < 0.001f);

        // Using the jump closes the tutorial, restores time scale 1 and records that the tutorial
        // was done.
        jump.EnableJump();
        World.Run(2);
        Assert.False(tutorial.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("NitroTutorial"));
    }
}
