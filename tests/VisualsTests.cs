/*
 * Checks components parented under the player car: the dashboard needles and steering wheel, the
 * brake light, the shadow, the rain angle and the rain particle speed. It also checks the scene
 * visuals ColorRandom and SetRotation. On names a component after its type and puts it under the
 * car. The first test drives at 95 km/h with half steer and full brake for 3 s, then releases the
 * brake and moves the car.
 */
using UnityEngine;
using Xunit;

/// <summary>Job 13: car and scene visuals.</summary>
public class VisualsTests : WorldTest
{
    static T On<T>(Component car, System.Action<T> inspector = null) where T : Component
    {
        T part = Make<T>(typeof(T).Name, inspector);
        part.transform.SetParent(car.transform);
        return part;
    }

    [Fact]
    public void TheCarsNeedlesWheelBrakeLightRainAndShadowFollowItsDriving()
    {
        RCC_CarControllerV3 car = PlayerCar();
        Transform high = new GameObject("High").transform;
        high.localPosition = new Vector3(0, 0, 10);
        InterierDashboard dash = On<InterierDashboard>(car, d =>
        {
            d.RPMNeedle = new GameObject("RPM");
            d.KMHNeedle = new GameObject("KMH");
            d.steerWheel = new GameObject("Wheel").transform;
            d.steerWheel.localRotation = Quaternion.Euler(20, 0, 0);
        });
        RCC_Light light = On<RCC_Light>(car, l => { l.glows = Hidden("Glow"); l.matEmission = new Material(); l.renderer = l.gameObject.AddComponent<MeshRenderer>(); });
        Transform shadow = On<ShadowParalell>(car).transform;
        Transform rain = On<RainRotation>(car, r => r.highSpeedTransform = high).transform;
        ParticleSystem drops = On<RainSpeed>(car, r => r.gameObject.AddComponent<ParticleSystem>()).GetComponent<ParticleSystem>();
        // 95 / 3.6 m/s is 95 km/h, along -z.
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -95 / 3.6f);
        car.steerInput = 0.5f;
        car.brakeInput = 1;
        World.Run(3);

        // Expected RPM: 1000 + 6000 × 95 / 220 ≈ 3590.9, and dividing by 50 gives about 71.82
        // degrees.
        Assert.Equal((1000 + 6000 * 95 / 220f) / 50, dash.RPMNeedle.transform.eulerAngles.z, 2);
        // The speed needle's angle is expected to equal the speed in km/h.
        Assert.Equal(95, dash.KMHNeedle.transform.eulerAngles.z, 2);
        Assert.Equal(20, dash.steerWheel.localRotation.eulerAngles.x, 2);
        // The wheel keeps its 20 degree x and turns to 60 degrees on y at steer 0.5.
        Assert.Equal(60, dash.steerWheel.localRotation.eulerAngles.y, 2);
        // The emission red is 1.3 while braking and 0.8 once the brake is released.
        Assert.Equal(1.3f, light.matEmission.GetColor("_EmissionColor").r);
        // The rain ends at z 5, halfway to the 10 of the high-speed transform.
        Assert.Equal(5, rain.localPosition.z, 3);
        // The particle speed is expected to be the speed in km/h divided by 70: 95 / 70 ≈ 1.357.
        Assert.Equal(95 / 70f, drops.playbackSpeed, 3);

        car.brakeInput = 0;
        // The car was at x -2, y 0, so it moves to x -1, y 4; the shadow is expected at that x and
        // z with y at 0.
        car.transform.position += new Vector3(1, 4, 0);
        World.RunFrame(0.02f);
        Assert.False(light.glows.activeSelf);
        Assert.Equal(0.8f, light.matEmission.GetColor("_EmissionColor").r);
        Assert.Equal(new Vector3(-1, 0, car.transform.position.z), shadow.position);
    }

    [Fact]
    public void TrafficGetsOnePaintAndTheSkyTurnsTwoDegreesASecond()
    {
        Material paint = new Material();
        Renderer van = new GameObject("Van").AddComponent<Renderer>(), bike = new GameObject("Bike").AddComponent<Renderer>();
        // The van gets three material slots and the paint is expected in slot 1; the bike's single
        // material gets it too.
        van.materials = new Material[3];
        Make<ColorRandom>("Traffic", c => { c.paints = new[] { paint }; c.car = new[] { van.gameObject, bike.gameObject }; });
        Renderer sky = Make<Renderer>("Sky", s => s.gameObject.AddComponent<SetRotation>());
        // 45 s in 1 s steps at 2 degrees a second gives 90 degrees, and sin 90° = 1 is the
        // expected matrix entry [0, 2].
        World.Run(45, 1);

        Assert.Equal(paint, van.materials[1]);
        Assert.Equal(paint, bike.material);
        Assert.Equal(1, sky.material.GetMatrix("_Rotation")[0, 2], 4);
    }
}
