using UnityEngine;

public class QualityUnlitTraffic : MonoBehaviour
{

  // Use this for initialization
  void Start()
  {
    // Read once at Start; this script does not subscribe to onChangeQuality.
    if (QualityManager.Instance.GetCurrentQualityStep().unlitTraffic)
    {
    }
  }
}
