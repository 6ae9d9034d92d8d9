/*
 * Checks small UI helpers. CopyText copies a label, UIVersion writes the app version,
 * UISetPreferredWidth and UIStarsSubstrateWidth widen a rect to fit their text, SendSupportEmail
 * opens a mailto link, and StoreBodyTexture keeps its textures through a level load. Say builds a
 * label that already holds the given text.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 27: small UI helpers.</summary>
public class UIHelperTests : WorldTest
{
    static Text Say(string text)
    {
        Text label = Label();
        label.text = text;
        return label;
    }

    [Fact]
    public void HelpersCopyShowTheVersionAndWidenToTheirTexts()
    {
        CopyText copy = Make<CopyText>("Copy", c =>
        {
            c.original = Say("1200");
            c.copy = Label();
        });
        // The Text is added inside the inspector callback, so UIVersion finds it when it wakes.
        Text version = Make<UIVersion>("Version", v => v.gameObject.AddComponent<Text>()).GetComponent<Text>();
        RectTransform badge = new GameObject("Badge").AddComponent<RectTransform>();
        badge.sizeDelta = new Vector2(0, 50);
        Make<UISetPreferredWidth>("Width", w =>
        {
            w.text = Say("abcd");
            w.img = badge;
        });
        UIStarsSubstrateWidth substrate = Make<UIStarsSubstrateWidth>("Substrate", s =>
        {
            s.gameObject.AddComponent<RectTransform>().sizeDelta = new Vector2(200, 40);
            s.textTargets = new[] { Say("abcdefghij"), Say("abcdefghijklmnop") };
            // 70 is the width the texts are measured against; only the amount past it is added to
            // the substrate's 200.
            s.defPrefferedWidth = 70;
        });
        // One frame lets every helper run before the asserts.
        World.RunFrame(0.02f);

        Assert.Equal("1200", copy.copy.text);
        Assert.Equal("Version: " + Application.version, version.text);
        // 4 characters at 7, plus the offset 10.
        Assert.Equal(new Vector2(38, 50), badge.sizeDelta);
        // The widest text, 16 characters at 7, is 42 over 70.
        Assert.Equal(new Vector2(242, 40), ((RectTransform)substrate.transform).sizeDelta);
    }

    [Fact]
    public void TheSupportMailOpensAndBodyTexturesOutliveALevelLoad()
    {
        Make<SendSupportEmail>("Support").SendEmail();
        Assert.StartsWith("mailto:", World.openedURL);
        Texture2D texture = new Texture2D();
        StoreBodyTexture store = Make<StoreBodyTexture>("Textures", s => s.textureBody = new[] { texture });
        // The helper is expected to keep its object through the level load.
        Application.LoadLevel("MainMenu");
        // A UnityEngine.Object converts to false once destroyed, so this checks that the helper
        // survived.
        Assert.True(store);
        Assert.Same(texture, store.textureBody[0]);
    }
}
