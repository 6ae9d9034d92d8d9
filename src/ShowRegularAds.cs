/*
 * Shows a rewarded ad when the object starts, once game time passes DeltaRegularAds seconds
 * (remote, default 240) and that long has passed since the stored last ad time, or none is stored.
 */
using UnityEngine;

public class ShowRegularAds : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        Check();
    }

    private void Check()
    {
        float deltaTime = RemoteSettings.GetFloat("DeltaRegularAds", 240f);
        if ((Time.time > deltaTime && Time.time - PlayerPrefs.GetFloat("lastTimeAd") > deltaTime) || (Time.time > deltaTime && !PlayerPrefs.HasKey("lastTimeAd")))
        {
            Show();
        }
    }

    private void Show()
    {      
        UnityAds.Instance.ShowRewardedAd();
        PlayerPrefs.SetFloat("lastTimeAd", Time.time);
        

    }
}
