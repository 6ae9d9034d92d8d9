/*
 * On each enable, shows hidePlane for the FlipFlop and Formula_One cars and hides it for every
 * other car.
 */
using UnityEngine;

public class UIDisableBodyColor : MonoBehaviour
{
  public GameObject hidePlane;

  void OnEnable()
  {
    if (CarManager.Instance.currentCar == CarManager.PlayerCar.FlipFlop || CarManager.Instance.currentCar == CarManager.PlayerCar.Formula_One)
    {
      hidePlane.SetActive(true);
    }
    else
    {
      hidePlane.SetActive(false);
    }
  }
}
