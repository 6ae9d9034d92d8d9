/*
 * Sets a quality level and a blur flag, then checks which scene parts and post effects each level
 * turns on. It also checks how frame-time checks add or drop effects. Saved settings are reloaded
 * from disk to confirm that changes persist.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Level = QualityManager.LevelsQuality;

/// <summary>Job 22: quality.</summary>
public class QualityTests : WorldTest
{
    QualtyPostEffects fx;

    /// <summary>
    /// Sets the level and blur flag before the effects component is made, so the component starts
    /// from them.
    /// </summary>
    void Effects(Level level, bool blur)
    {
        Launch();
        QualityManager.Instance.currentLevelQuality = level;
        QualityManager.Instance.FXbloor = blur;
        fx = Make<QualtyPostEffects>("Effects", e =>
        {
            e.blur = new GameObject().AddComponent<CoolMotionBlur>();
            e.bloom = new GameObject().AddComponent<BloomPro>();
            e.reflection = new GameObject("Reflection");
            e.rtCubemap = new Cubemap();
        });
    }

    /// <summary>
    /// Clearing the instance forces LoadQuality to rebuild it from the saved file.
    /// </summary>
    static QualityManager Saved()
    {
        QualityManager.Instance = null;
        SaveLoadData.LoadQuality();
        return QualityManager.Instance;
    }

    /// <summary>
    /// Gives one digit per part, 1 if active, in the array's order: rain, glass, lights,
    /// reflection.
    /// </summary>
    static string On(GameObject[] parts)
    {
        return string.Concat(parts.Select(part => part.activeSelf ? 1 : 0));
    }

    [Fact]
    public void ALevelChangeTogglesRainGlassLightsAndEffectsAndIsSaved()
    {
        Effects(Level.Medium, true);
        GameObject[] parts = { Make<QualityRain>("Rain").gameObject, Make<QualityTrafficGlass>("Glass").gameObject, Make<QuallityLightOnLevel>("Lights").gameObject, fx.reflection };
        World.RunFrame(0.02f);
        // At Medium, rain and lights are on while glass and reflection are off, and blur stays off
        // even though it was asked for.
        Assert.Equal("1010", On(parts));
        Assert.False(fx.blur.enabled);
        // The component publishes its cubemap as the global _CubeRT texture.
        Assert.Same(fx.rtCubemap, Shader.GetGlobalTexture("_CubeRT"));
        // Without post effects at this level, a fast device's check adds none.
        World.Run(6);
        Assert.Equal("1010", On(parts));
        Assert.False(fx.blur.enabled || QualityManager.Instance.SetPostFX);

        QualityManager.Instance.SetLevelQualityHigh();
        // High turns on every part and blur, but not bloom.
        Assert.Equal("1111", On(parts));
        Assert.True(fx.blur.enabled && !fx.bloom.enabled);
        QualityManager.Instance.SetLevelQualityLow();
        // Low turns every part off, and the level is saved.
        Assert.Equal("0000", On(parts));
        Assert.Equal(Level.Low, Saved().currentLevelQuality);
    }

    [Fact]
    public void ShortFramesAddAnEffectEachCheckThenSaveAll()
    {
        Effects(Level.High, false);
        // With short frames, blur is added by 5 seconds and bloom by 13, and all three flags are
        // saved.
        World.Run(5);
        Assert.True(fx.blur.enabled && !fx.bloom.enabled);
        World.Run(8);
        Assert.True(fx.bloom.enabled);
        QualityManager saved = Saved();
        Assert.True(saved.SetPostFX && saved.FXbloom && saved.FXbloor);
    }

    [Fact]
    public void LongFramesDropOneEffectAndSaveAfterTheQualityWasReapplied()
    {
        Effects(Level.High, true);
        // The High level is applied twice before the slow frames begin.
        QualityManager.Instance.SetLevelQualityHigh();
        QualityManager.Instance.SetLevelQualityHigh();
        // With 0.05-second frames the blur is dropped, while post effects and reflections stay
        // saved.
        World.Run(5, 0.05f);
        QualityManager saved = Saved();
        Assert.True(saved.SetPostFX && saved.FXrealtimeReflections && !saved.FXbloor);
    }
}
