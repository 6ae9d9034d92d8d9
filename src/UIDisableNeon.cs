/*
 * On each enable, fades the neon button to 0.2 alpha and blocks it for VIP-class cars, otherwise
 * restores it.
 */
using UnityEngine;

public class UIDisableNeon : MonoBehaviour
{
  public CanvasGroup btnNeon;

  void OnEnable()
  {
    if (CarManager.Instance.GetCurrentCar().classCar != CarManager.ClassCar.VIP)
    {
      btnNeon.alpha = 1f;
      btnNeon.interactable = true;
    }
    else
    {
      btnNeon.alpha = 0.2f;
      btnNeon.interactable = false;
    }
  }
}
