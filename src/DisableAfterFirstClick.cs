/*
 * Calls EnableOut on the attached ScaleUI each time this object is enabled, until Disable has
 * stored the OpenVIP key.
 */
using UnityEngine;

public class DisableAfterFirstClick : MonoBehaviour {
    void OnEnable()
    {
        if (!PlayerPrefs.HasKey("OpenVIP"))
        {
            GetComponent<ScaleUI>().EnableOut();
        }
    }
    public void Disable()
    {
        PlayerPrefs.SetInt("OpenVIP", 1);
    }

}
