/*
 * Collects a star rating and an optional problem from UI callbacks and reports them to analytics
 * when the component is disabled. A nonzero rating sends a RateUs event and stores -1 under the
 * RateUs pref, while zero logs RateUsLater.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RateUsController : MonoBehaviour
{

    private int countStar;
    private string problem = string.Empty;
    public Button sendBtn;


    // Start is called before the first frame update
    void Start()
    {
        // Send stays locked until SetProblem picks a problem.
        sendBtn.interactable = false;
    }


    private void OnDisable()
    {
        if(countStar != 0)
        {
            Send();
        }
        else
        {
            Later();
        }
    }

    public void SetCountStar(int stars)
    {
        countStar = stars;
    }

    public void SetProblem(string nameProblem)
    {
        problem = nameProblem;
        sendBtn.interactable = true;

    }

    private void Send()
    {
        Dictionary<string, object> obj = new Dictionary<string, object>();
        obj.Add("Raiting", countStar);
        if (problem != string.Empty)
        {
            obj.Add("Problem", problem);
        }
        AnalyticsManager.Instance.CustomEvent("RateUs", obj);

        PlayerPrefs.SetInt("RateUs", -1);
    }

    private void Later()
    {
        AnalyticsManager.Instance.BasicEvent("RateUsLater");

    }
}
