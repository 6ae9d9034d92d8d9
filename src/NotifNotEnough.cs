/*
 * Listens for the purchase manager's not-enough-money event from Start until OnDestroy. Depending
 * on the size of the shortfall, it opens either the rewarded-ad group or the purchase group, then
 * shows an interstitial ad. The ad buttons subscribe a reward handler to ad completion before
 * requesting a rewarded ad. That handler logs analytics, grants maxGetCash and hides the ad group.
 */
using UnityEngine;

/// <summary>
/// Класс предупреждения о нехватке денег
/// </summary>
public class NotifNotEnough : MonoBehaviour
{
    public GameObject notifAds;        //Вывод супергрупы рекламы
    public GameObject notifIAP;        //Вывод супергрупы покупки

    private int maxGetCash = 500;     //Максимальное получаемое кол-во денег

    private void Start()
    {
        GamePurchaseManager.onNotEnough += ShowNotif;
    }

    private void ShowNotif(int deltaPrice)
    {
        // The boundary is inclusive: a shortfall of 500 opens the ad group, while 501 opens the
        // purchase group.
        if (deltaPrice <= maxGetCash)
        {
            notifAds.SetActive(true);
        }
        else
        {
            notifIAP.SetActive(true);
        }

        UnityAds.Instance.ShowAd("notEnoughMenu");
    }

    private void OnDestroy()
    {
        GamePurchaseManager.onNotEnough -= ShowNotif;
    }

    /// <summary>
    /// Вывод рекламы
    /// </summary>
    public void InvokeAds()
    {
        // The subscription must come before the ad is requested so that completing it triggers the
        // reward.
        UnityAds.onCompleteAd += GetCash;
        UnityAds.Instance.ShowRewardedAd();
    }

    public void InvokeAdsFromMainNotif()
    {
        UnityAds.onCompleteAd += GetCashFromMainNotif;
        UnityAds.Instance.ShowRewardedAd();
    }

    /// <summary>
    /// Событие аналитики
    /// </summary>
    private void AnaliticsEvent()
    {
        AnalyticsManager.Instance.BasicEvent("Video ads", "Free cash from big notif");
    }

    /// <summary>
    /// Получить приз за просмотр рекламы
    /// </summary>
    private void GetCash()
    {
        AnaliticsEvent();
        GamePurchaseManager.Instance.GetPrize(maxGetCash);
        notifAds.SetActive(false);
    }

    private void GetCashFromMainNotif()
    {
        AnalyticsManager.Instance.BasicEvent("Video ads", "Free cash from notif on menu");
        GamePurchaseManager.Instance.GetPrize(maxGetCash);
        notifAds.SetActive(false);

        // Once the reward is granted, another ad with the same placement as ShowNotif is shown.
        UnityAds.Instance.ShowAd("notEnoughMenu");
    }
}
