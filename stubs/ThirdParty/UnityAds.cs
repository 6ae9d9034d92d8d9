// Stand-in for the ad service, not the service itself: no ad is shown. An interstitial is only
// logged; a rewarded ad finishes at once.
using UnityEngine;

public class UnityAds
{
    static UnityAds instance;

    public static UnityAds Instance { get { return instance ?? (instance = new UnityAds()); } }

    public delegate void OnCompleteAd();
    public static event OnCompleteAd onCompleteAd;

    public void ShowAd(string placement)
    {
        Debug.Log("Ad shown: " + placement);
    }

    /// <summary>Raises onCompleteAd, then clears it: the callers add a handler before every ad.</summary>
    public void ShowRewardedAd()
    {
        Debug.Log("Rewarded ad watched");
        if (onCompleteAd != null)
            onCompleteAd();
        onCompleteAd = null;
    }
}
