/*
 * Checks two touch helpers. FollowTouch shows its follower only while an RCC_UIController is
 * pressed, and Swype moves a UIChangeCar between classes on a horizontal drag. Drag fakes a touch
 * at (500, 500) and, one frame later, an ended touch moved by x and y.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>Job 14: touch.</summary>
public class TouchTests : WorldTest
{
    static void Drag(float x, float y)
    {
        World.touches = new[] { new Touch { position = new Vector2(500, 500) } };
        World.RunFrame(0.02f);
        World.touches = new[] { new Touch { position = new Vector2(500 + x, 500 + y), phase = TouchPhase.Ended } };
        World.RunFrame(0.02f);
    }

    [Fact]
    public void TheFollowerShowsOnlyWhileTheButtonIsPressed()
    {
        RCC_UIController button = Make<RCC_UIController>("Gas");
        RectTransform follower = Hidden("Follower").AddComponent<RectTransform>();
        Make<FollowTouch>("Follow", f => { f.btn = button; f.objectFollow = follower; });
        // The follower's visibility follows the button's pressing flag from one frame to the next.
        button.pressing = true;
        World.RunFrame(0.02f);
        Assert.True(follower.gameObject.activeSelf);
        button.pressing = false;
        World.RunFrame(0.02f);
        Assert.False(follower.gameObject.activeSelf);
    }

    [Fact]
    public void SwipesOverAHundredPixelsChangeTheGaragesClass()
    {
        UIChangeCar garage = null;
        Make<Swype>("Garage", s =>
        {
            garage = s.gameObject.AddComponent<UIChangeCar>();
            garage.enabled = false;
            // Both IAP fields point to one component, so productId reads the value set through
            // either of them.
            garage.buyClassCarIAP = garage.buyClassCarIAP2 = s.gameObject.AddComponent<IAPButton>();
        });
        // A 200 px drag to the left moves to class B and sets the product to "class_b"; the 30 px
        // vertical part does not stop it.
        Drag(-200, 30);
        Assert.Equal("class_b", garage.buyClassCarIAP.productId);
        // 90 px is under the 100 px threshold, so the class stays at B.
        Drag(-90, 0);
        Assert.Equal(CarManager.ClassCar.B, garage.currentClass);
        // 200 px to the right goes back to class A.
        Drag(200, 0);
        Assert.Equal(CarManager.ClassCar.A, garage.currentClass);
    }
}
