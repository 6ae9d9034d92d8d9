/*
 * Hides the FPS counter at startup and turns it back on, along with a dev-mode object, once three
 * separate buttons have each been pressed.
 */
using UnityEngine;

namespace CodeStage.AdvancedFPSCounter
{
    public class DevMode : MonoBehaviour
    {
        bool[] check = new bool[3];
        public GameObject devModeObject;

        private void Awake()
        {
            AFPSCounter.Instance.OperationMode = AFPSCounterOperationMode.Disabled;
        }

        public void PressBtn(int i)
        {
            // Presses stay recorded and can come in any order; an i outside 0 to 2 throws.
            check[i] = true;
            foreach (var c in check)
                if (!c)
                    return;

            devModeObject.SetActive(true);
            DontDestroyOnLoad(devModeObject);
            AFPSCounter.Instance.OperationMode = AFPSCounterOperationMode.Normal;
            Debug.Log("Enable dev mode");
        }
    }
}
