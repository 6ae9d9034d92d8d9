/*
 * Keeps objectFollow visible only while btn reports pressing, and records the touch count at the
 * moment it first appears.
 */
using UnityEngine;

public class FollowTouch : MonoBehaviour
{
  public RCC_UIController btn;
  public RectTransform objectFollow;

  int indexTouch;

  void Update()
  {
    if (btn.pressing)
    {
      if (!objectFollow.gameObject.active)
      {
        objectFollow.gameObject.active = true;
        indexTouch = Input.touchCount;
      }
    }
    else
    {
      objectFollow.gameObject.SetActive(false);
    }
  }
}
