/*
 * Starts with all three stars and hides them from the third down as the elapsed race time exceeds
 * each requirement's timeToKill, showing the limit still to beat.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsShowHunter : MonoBehaviour
{
    public TimeRaceManager timeRaceManager;

    public Text progressText;

    public GameObject[] stars = new GameObject[3];

    private int countTarget = 2;

	void Start ()
    {
	}
	
	void Update ()
    {
        if (countTarget >= 0)
        {
            // If the limits are 90, 60 and 30, passing 30 seconds drops to index 1, hides the
            // third star and shows "<60 sec".
            if (timeRaceManager.GetCurrentTime() > Chapters.Instance.GetCurrentRace().starsReqirements[countTarget].timeToKill)
            {
                countTarget--;
            }

            for (int i = 2; i > countTarget; i--)
            {

                stars[i].SetActive(false);
            }

            if (countTarget < 0)
            {
                return;
            }

            progressText.text = "<" + Chapters.Instance.GetCurrentRace().starsReqirements[Mathf.Clamp(countTarget, 0, 2)].timeToKill + " sec";
        }
        else
        {
            // Reached on the frame after the last star is lost, clearing the limit text.
            progressText.text = string.Empty;
        }

    }
}
