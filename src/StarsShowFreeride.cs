/*
 * Lights stars in order as the score reaches the points of each of the current race's first three
 * star requirements, but only while ScoreManager is counting.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsShowFreeride : MonoBehaviour
{
    public GameObject[] stars = new GameObject[3];

    private ScoreManager scoreManager;

    private int countTarget;

    void Start ()
    {
        ScoreManager scoreManager = FindObjectOfType(typeof(ScoreManager)) as ScoreManager;
        this.scoreManager = scoreManager.GetComponent<ScoreManager>();
    }

    void Update()
    {
        if(!scoreManager.countingScore)
        {
            return;
        }

        if (countTarget < 3)
        {
            // At most one star is earned per frame, so a score past two thresholds lights them
            // over two frames; countTarget stops at 3.
            if (scoreManager.playerScore >= Chapters.Instance.GetCurrentRace().starsReqirements[countTarget].points)
            {
                countTarget++;
            }

            for (int i = 0; i < countTarget; i++)
            {

                stars[i].SetActive(true);
            }
        }

    }
}
