using UnityEngine;

/// <summary>
/// Times the running race. The clock stops while the car is crashed and once the race has ended.
/// </summary>
public class TimeRaceManager : MonoBehaviour
{
    private float currentTime;

    void Update()
    {
        if (!GameManager.Instance.crash && !GameManager.Instance.endRace)
        {
            currentTime += Time.deltaTime;
        }
    }

    public float GetCurrentTime()
    {
        return currentTime;
    }
}
