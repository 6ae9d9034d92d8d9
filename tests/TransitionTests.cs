/*
 * Checks the UI tweens FadeUI, MoveUI, ScaleUI and RotateUI, the VIP button's ScaleUI with
 * DisableAfterFirstClick, and SpriteAnim's frame timing. The fade is run with timeScale at 0, so
 * it has to advance in unscaled time, while move, scale and turn have to stay still until
 * timeScale is restored. xUnit builds a new class instance for each test, so the ends counter of
 * onCompeteIn calls starts at zero each time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 26: UI fades, moves, scales and turns, and the sprite animation.</summary>
public class TransitionTests : WorldTest
{
    int ends;

    [Fact]
    public void AFadeRunsInUnscaledTimeToItsEndAndEndsOnce()
    {
        FadeUI fade = Make<FadeUI>("Fade", f =>
        {
            f.gameObject.AddComponent<CanvasGroup>();
            // With a 0.1 s delay, 0.25 s of unscaled time is expected to give an alpha of 0.5.
            f.delayIn = 0.1f;
            f.onCompeteIn.AddListener(() => ends++);
        });
        CanvasGroup group = fade.GetComponent<CanvasGroup>();
        Time.timeScale = 0;
        // Runs five frames of 0.05 s.
        World.Run(0.25f, 0.05f);
        Assert.Equal(0.5f, group.alpha, 3);
        World.Run(1);
        Assert.Equal(1, group.alpha);
        // Exactly one end is expected, even after a further second.
        Assert.Equal(1, ends);

        // EnableOut takes the alpha back to 0 within half a second.
        fade.EnableOut();
        World.Run(0.5f);
        Assert.Equal(0, group.alpha);
    }

    [Fact]
    public void MoveScaleAndTurnRunInScaledTimeToTheirEndsAndEndOnce()
    {
        MoveUI move = Make<MoveUI>("Move", m =>
        {
            m.gameObject.AddComponent<RectTransform>();
            m.posOnCompleteIn = new Vector2(100, 40);
            m.onCompeteIn.AddListener(() => ends++);
        });
        ScaleUI scale = Make<ScaleUI>("Scale", s => s.onCompeteIn.AddListener(() => ends++));
        RotateUI rotate = Make<RotateUI>("Rotate", r =>
        {
            r.axis = RotateUI.Axis.z;
            r.angleOnCompleteIn = 90;
            r.onCompeteIn.AddListener(() => ends++);
        });
        // A second at timeScale 0 must not move the scaled tweens, so the halfway values after
        // 0.15 s of scaled time show they only started once time ran.
        Time.timeScale = 0;
        World.Run(1);
        Time.timeScale = 1;
        World.Run(0.15f, 0.05f);
        // Halfway points: 50 of 100, a scale of 0.5 on the way to 1, and 45 of 90 degrees.
        Assert.Equal(50, move.rect.anchoredPosition.x, 3);
        Assert.Equal(0.5f, scale.transform.localScale.y, 3);
        Assert.Equal(45, rotate.transform.localRotation.eulerAngles.z, 3);
        World.Run(1);
        Assert.Equal(new Vector2(100, 40), move.rect.anchoredPosition);
        Assert.Equal(Vector3.one, scale.transform.localScale);
        Assert.Equal(90, rotate.transform.localRotation.eulerAngles.z, 3);
        // One end for each of the three tweens.
        Assert.Equal(3, ends);
    }

    [Fact]
    public void TheVipButtonPlaysItsScaleOutUntilItIsFirstClicked()
    {
        // Until the first click, the VIP button's ScaleUI is expected to end at scale zero.
        ScaleUI vip = Make<ScaleUI>("Vip", s => s.gameObject.AddComponent<DisableAfterFirstClick>());
        World.Run(0.5f);
        Assert.Equal(Vector3.zero, vip.transform.localScale);
        vip.GetComponent<DisableAfterFirstClick>().Disable();
        // Toggling the object lets the ScaleUI react to being enabled again; after Disable, the
        // scale stays at one.
        vip.gameObject.SetActive(false);
        vip.gameObject.SetActive(true);
        World.Run(0.5f);
        Assert.Equal(Vector3.one, vip.transform.localScale);
    }

    [Fact]
    public void SpritesCycleOneAFrameTime()
    {
        Sprite[] sprites = { new Sprite(), new Sprite(), new Sprite() };
        Image image = new GameObject("Image").AddComponent<Image>();
        Make<SpriteAnim>("Anim", s =>
        {
            s.AnimatedGameObject = image.gameObject;
            s.Anim_Sprites = sprites;
        });
        int[] shown = new int[4];
        for (int i = 0; i < 4; i++)
        {
            // Each 0.06 s frame shows the next sprite and wraps to the first after the third.
            World.RunFrame(0.06f);
            shown[i] = System.Array.IndexOf(sprites, image.sprite);
        }
        Assert.Equal(new[] { 0, 1, 2, 0 }, shown);
    }
}
