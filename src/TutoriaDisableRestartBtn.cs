/*
 * A component whose Start method is empty, so it does nothing.
 */
using UnityEngine;

public class TutoriaDisableRestartBtn : MonoBehaviour
{
    void Start()
    {
            
    }
}
