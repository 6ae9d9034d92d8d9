/*
 * Covers four offers. The promo depends on session and overall play time, the test drive leads to
 * its level, rating feedback is sent on close, and regular ads are spaced by play time. The checks
 * use prefs, the opened URL and the analytics sent list.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 25: the promo, test-drive, rating and regular-ad offers.</summary>
public class OfferTests : WorldTest
{
    /// <summary>
    /// Advances the clock to sessionSeconds in half-second steps before creating the promo, then
    /// runs one frame so it can decide.
    /// </summary>
    static NotifPromoKOD Promo(float sessionSeconds)
    {
        World.Run(sessionSeconds - Time.time, 0.5f);
        NotifPromoKOD promo = Make<NotifPromoKOD>("Promo", p =>
        {
            p.canvas = Hidden("PromoCanvas");
            p.GPbtn = Hidden("GooglePlay");
        });
        World.RunFrame(0.02f);
        return promo;
    }

    [Fact]
    public void ThePromoOpensOnceAfter100SecondsAnd250OverallAndLinksToTheStore()
    {
        // 150 stored plus 101 in this session gives 251, which passes both the 250 overall and 100
        // session limits.
        PlayerPrefs.SetFloat("OveralPlayedTime", 150);
        NotifPromoKOD promo = Promo(101);
        Assert.True(promo.canvas.activeSelf);
        // Opening sends exactly one analytics event.
        Assert.Single(AnalyticsManager.Instance.sent);
        promo.GooglePlayPage();
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", World.openedURL);
        Assert.False(promo.canvas.activeSelf);

        // A later promo at 200 seconds stays closed because it has already been shown.
        Assert.False(Promo(200).canvas.activeSelf);
    }

    [Fact]
    public void ThePromoWaitsFor100SecondsOfThisSessionAnd250Overall()
    {
        PlayerPrefs.SetFloat("OveralPlayedTime", 1000);
        // 1000 overall fails because 99.5 seconds is under the session's 100.
        Assert.False(Promo(99.5f).canvas.activeSelf);
        PlayerPrefs.SetFloat("OveralPlayedTime", 140);
        // 140 plus 105 is 245, which is under 250 overall.
        Assert.False(Promo(105).canvas.activeSelf);
    }

    [Fact]
    public void TheTestDriveOfferLeadsThroughTheAdToTheTestDriveLevel()
    {
        NotifTestDrive offer = Make<NotifTestDrive>("TestDrive", n => n.notifTestDriveBig = Hidden("Big"));
        World.RunFrame(0.02f);
        Assert.True(offer.notifTestDriveBig.activeSelf);
        // Car 2 is stored for the test drive, and the level goes through the loading scene.
        offer.GetTestDrive(2);
        Assert.Equal(2, PlayerPrefs.GetInt("CurTestDriveCar"));
        Assert.Equal("TestDrive", PlayerPrefs.GetString("LoadLevelName"));
        Assert.Equal("LoadingScene", World.requestedLevel);
    }

    [Fact]
    public void ARatingIsSentWithItsProblemAndNoRatingMeansLater()
    {
        RateUsController rate = Make<RateUsController>("RateUs", r => r.sendBtn = new GameObject("Send").AddComponent<Button>());
        World.RunFrame(0.02f);
        Assert.False(rate.sendBtn.interactable);
        rate.SetCountStar(4);
        rate.SetProblem("Lag");
        Assert.True(rate.sendBtn.interactable);
        // Closing after choosing stars and a problem sends them. A second window closed without a
        // rating sends RateUsLater and stores -1.
        rate.gameObject.SetActive(false);
        Make<RateUsController>("RateUsAgain").gameObject.SetActive(false);
        Assert.Equal(new[] { "RateUs {Raiting=4, Problem=Lag}", "Basic: RateUsLater" }, AnalyticsManager.Instance.sent);
        Assert.Equal(-1, PlayerPrefs.GetInt("RateUs"));
    }

    [Fact]
    public void TheRegularAdNeeds240SecondsOfPlaySinceTheLastOne()
    {
        foreach (float seconds in new[] { 239.5f, 241, 400 })
        {
            World.Run(seconds - Time.time, 0.5f);
            Make<ShowRegularAds>("Ads");
            World.RunFrame(0.02f);
        }
        // Only the run at 241 shows an ad. At 239.5 too little time has passed, and at 400 it is
        // 159 seconds after the last one.
        Assert.Equal(241.02f, PlayerPrefs.GetFloat("lastTimeAd"), 1);
    }
}
