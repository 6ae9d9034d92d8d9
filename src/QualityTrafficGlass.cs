/*
 * Shows this object only while the current quality step enables trafficInsideGlass, checking at
 * Start and again on each onChangeQuality event.
 */
using UnityEngine;

public class QualityTrafficGlass : MonoBehaviour
{

  // Use this for initialization
  void Start()
  {
    if (!QualityManager.Instance.GetCurrentQualityStep().trafficInsideGlass)
    {
      gameObject.SetActive(false);
    }
    QualityManager.onChangeQuality += Enable;
  }

  void Enable()
  {
    if (!QualityManager.Instance.GetCurrentQualityStep().trafficInsideGlass)
    {
      gameObject.SetActive(false);
    }
    else
    {
      gameObject.SetActive(true);
    }
  }

  /// <summary>
  /// Unsubscribes so the static event stops calling into a destroyed object.
  /// </summary>
  void OnDestroy()
  {
    QualityManager.onChangeQuality -= Enable;
  }
}
