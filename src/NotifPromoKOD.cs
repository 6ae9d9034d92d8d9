using UnityEngine;

/// <summary>
/// Класс предупреждения о релизе KingOfDirt
/// </summary>
public class NotifPromoKOD : MonoBehaviour
{
    public GameObject canvas;    //Холст страницы рекламы
    public GameObject GPbtn;     //Кнопка на страницу Google Play
    public GameObject AppStoreBtn;   //Кнопка на страницу IOs
     
    void Start()
    {
        // Shown only after 100 seconds of this session, above 250 of overall played time, and only
        // while the promo key is absent.
        if(Time.time > 100 && AnalyticsManager.Instance.OveralPlayedTime() > 250 && !PlayerPrefs.HasKey("PromoKingOfDirt"))
        {
            Active();
        }
    }

    /// <summary>
    /// Закрыть окно
    /// </summary>
    public void Close()
    {
        PlayerPrefs.SetInt("PromoKingOfDirt", 1);
    }

    /// <summary>
    /// Вывести окно
    /// </summary>
    private void Active()
    {
        AnalyticsManager.Instance.BasicEvent("Proposition KingOfDirt");
        // The key is written when the window opens, not only on Close, so it never reappears even
        // if the player leaves without closing it.
        PlayerPrefs.SetInt("PromoKingOfDirt", 1);
        canvas.SetActive(true);
        GPbtn.SetActive(true);
    }

    /// <summary>
    /// Перейти в Google Play
    /// </summary>
    public void GooglePlayPage()
    {
        AnalyticsManager.Instance.BasicEvent("Open KingOfDirt page(Google Play)");
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.DalleNex.KingOfDirt&referrer=utm_source%3DSRACING%26utm_medium%3DSR%26utm_term%3DCrossRacing%26utm_content%3DSRCP%26utm_campaign%3DCross%2520promotion");
        canvas.SetActive(false);
    }

    /// <summary>
    /// Перейти в App Store
    /// </summary>
    public void AppStorePage()
    {
        AnalyticsManager.Instance.BasicEvent("Open KingOfDirt page(App Store)");
        Application.OpenURL("https://itunes.apple.com/us/app/king-of-dirt-bmx/id1184945705?l=ru&ls=1&mt=8");
        canvas.SetActive(false);
    }
    
}
