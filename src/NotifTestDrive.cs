/*
 * Offers a free test drive of a car in exchange for watching a rewarded ad. On Start, it shows the
 * big offer at most once, and only while online, before car 0's test drive is completed, and while
 * game time is below the remote "TimeToOffer" value (default 10). Both request methods store the
 * car index, subscribe LoadTestDrive to ad completion and show the ad. LoadTestDrive records
 * progress in PlayerPrefs and stores "TestDrive" under LoadLevelName before loading LoadingScene.
 */
using UnityEngine;

/// <summary>
/// Класс предупреждения о тестдрайве
/// </summary>
public class NotifTestDrive : MonoBehaviour
{
    public GameObject notifTestDriveBig;   //Большая группа о предупреждении о Tестдрайве
    public GameObject notifTestDrive;      //Группа о предупреждении о Tестдрайве

    private int car;     //Выбранная машина

    void Start()
    {
        if(InternetConnection.Instance.isConnect && !PlayerPrefs.HasKey("CompleteTestDrive_0") && RemoteSettings.GetFloat("TimeToOffer",10) > Time.time)
        {
            // Setting the flag here makes the next check fail, so the big offer is never shown
            // once the OpenApplication key exists.
            if (PlayerPrefs.HasKey("OpenApplication"))
            {
                PlayerPrefs.SetInt("TestDriveShowBig", 1);
            }

            if (!PlayerPrefs.HasKey("TestDriveShowBig"))
            {
                notifTestDriveBig.SetActive(true);
                PlayerPrefs.SetInt("TestDriveShowBig", 1);
                AnalyticsManager.Instance.BasicEvent("Proposition testdrive");
            }
        }
    }

    /// <summary>
    /// Получить тестдрайв
    /// </summary>
    /// <param name="i">Номер машины</param>
    public void GetTestDrive(int i)
    {
        // The index is kept in a field because LoadTestDrive runs later from the ad callback and
        // takes no arguments.
        car = i;
        UnityAds.onCompleteAd += LoadTestDrive;
        UnityAds.Instance.ShowRewardedAd();
        AnalyticsManager.Instance.BasicEvent("Video ads(free testdrive)", car + "");      
    }

    /// <summary>
    /// Полуить тестдрай из меню
    /// </summary>
    public void GetTestDriveFromMenu()
    {
        car = FindObjectOfType<UIChangeCar>().currentShowCar;
        UnityAds.onCompleteAd += LoadTestDrive;
        UnityAds.Instance.ShowRewardedAd();
        AnalyticsManager.Instance.BasicEvent("Video ads(free testdrive) on shop", car + "");
    }

    /// <summary>
    /// Загрузить тестдрайв
    /// </summary>
    private void LoadTestDrive()
    {
        // GetInt yields 0 for a missing key, so the first completed test drive stores 1.
        PlayerPrefs.SetInt("CompleteTestDrive", PlayerPrefs.GetInt("CompleteTestDrive") + 1);
        // For car 0, this flag also stops Start from offering the test drive again.
        PlayerPrefs.SetInt("CompleteTestDrive_"+car, 1);
        PlayerPrefs.SetInt("CurTestDriveCar", car);
        PlayerPrefs.SetString("LoadLevelName", "TestDrive");
        Application.LoadLevel("LoadingScene");
    }
}
