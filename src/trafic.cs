using UnityEngine;

/// <summary>
/// A car of the traffic. While the jump is on, the player's car throws it: the daily round counts
/// each car once in "CountThrowCar".
/// </summary>
public class trafic : MonoBehaviour
{
    private bool thrown;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag == "Player" && GameManager.Instance.useJump && !thrown)
        {
            thrown = true;
            PlayerPrefs.SetInt("CountThrowCar", PlayerPrefs.GetInt("CountThrowCar") + 1);
        }
    }
}
