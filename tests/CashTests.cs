/*
 * Checks which offer shows when cash falls short, and what the ad rewards pay.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 20: cash and the not-enough offer.</summary>
public class CashTests : WorldTest
{
    [Fact]
    public void TheShortfallChoosesTheOfferAndEachAdPaysFiveHundredOnce()
    {
        Launch();
        Text cash = Label("Cash");
        cash.gameObject.AddComponent<ShowCash>();
        NotifNotEnough notif = Make<NotifNotEnough>("NotEnough", n => { n.notifAds = Hidden("Ads"); n.notifIAP = Hidden("Buy"); });
        World.RunFrame(0.02f);
        Assert.Equal("1000", cash.text);

        // From 1000, a price of 1501 leaves 501 short and shows the purchase offer, while 1500
        // leaves exactly 500 short and shows the ad offer.
        Assert.False(GamePurchaseManager.Instance.MakePurchase(1501));
        Assert.True(notif.notifIAP.activeSelf);
        Assert.False(notif.notifAds.activeSelf);
        GamePurchaseManager.Instance.MakePurchase(1500);
        Assert.True(notif.notifAds.activeSelf);

        // Each ad call pays 500 once, so cash goes from 1000 to 1500 to 2000.
        notif.InvokeAds();
        Assert.Equal("1500", cash.text);
        notif.InvokeAdsFromMainNotif();
        Assert.Equal("2000", cash.text);

        Assert.True(GamePurchaseManager.Instance.MakePurchase(2000));
        Assert.Equal("0", cash.text);
    }
}
