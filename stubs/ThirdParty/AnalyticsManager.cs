// Stand-in for the analytics service, not the service itself: events are logged and kept in the
// order they were sent. Each launch's played time is added to PlayerPrefs when the launch ends.
using System.Collections.Generic;
using UnityEngine;

public class AnalyticsManager : MonoBehaviour
{
    static AnalyticsManager instance;

    public static AnalyticsManager Instance { get { return World.Service(ref instance); } }

    public readonly List<string> sent = new List<string>();

    public void BasicEvent(string name)
    {
        BasicEvent(name, "Basic");
    }

    public void BasicEvent(string name, string category)
    {
        Send(category + ": " + name);
    }

    public void CustomEvent(string name, Dictionary<string, object> data)
    {
        List<string> values = new List<string>();
        foreach (KeyValuePair<string, object> pair in data)
            values.Add(pair.Key + "=" + pair.Value);
        Send(name + " {" + string.Join(", ", values) + "}");
    }

    /// <summary>Seconds played in all launches: the earlier ones' total and this one's.</summary>
    public float OveralPlayedTime()
    {
        return PlayerPrefs.GetFloat("OveralPlayedTime") + Time.unscaledTime;
    }

    void OnDestroy()
    {
        PlayerPrefs.SetFloat("OveralPlayedTime", OveralPlayedTime());
    }

    void Send(string analyticsEvent)
    {
        sent.Add(analyticsEvent);
        Debug.Log("Analytics: " + analyticsEvent);
    }
}
