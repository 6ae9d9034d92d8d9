/*
 * A component with empty Update and UpSwipe methods, so it has no behaviour.
 */
using UnityEngine;

public class TutorialDisable : MonoBehaviour
{
    void Update()
    {
    }

    void UpSwipe()
    {
    }
}
