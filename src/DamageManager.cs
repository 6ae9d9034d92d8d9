/*
 * Gives a bot hit points from the current race's first star requirement and takes away the
 * relative speed of each collision with a "Player"-tagged object. When the points run out it ends
 * the race once, and the damage image eases toward the remaining fraction each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageManager : MonoBehaviour
{
    float currentStrength;
    float startStrength;
    public Image imageDamage;

    void Start ()
    {
        Debug.Log("Init bot with  damage: " + Chapters.Instance.GetCurrentRace().starsReqirements[0].hpBot);
        currentStrength = Chapters.Instance.GetCurrentRace().starsReqirements[0].hpBot;
        startStrength = currentStrength;
    }

    private void Update()
    {
        imageDamage.fillAmount = Mathf.Lerp(imageDamage.fillAmount, currentStrength / startStrength, 5 * Time.deltaTime);
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag == "Player")
        {
            // Each hit costs between 3 and 25: a 40-speed impact removes 25, and a 1-speed nudge
            // still removes 3.
            currentStrength -= Mathf.Clamp(collision.relativeVelocity.magnitude, 3, 25);
            Debug.Log("Delta strength " + collision.relativeVelocity.magnitude);
            if (currentStrength <= 0)
            {
                if (!GameManager.Instance.endRace)
                {
                    Debug.Log("end race bot damage");
                    GameManager.Instance.EndRace();
                }
            }
        }
    }
}
