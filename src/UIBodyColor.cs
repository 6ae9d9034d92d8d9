/*
 * Holds the paint palette and the entry chosen for the current car. The choice is read from
 * PlayerPrefs under the car number and this object's name; with no key, the code looks for the
 * entry that matches the car's current paint.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIBodyColor : MonoBehaviour {

    public Color[] color;
    public int indexEquiped;

    void OnEnable()
    {
        

        if (PlayerPrefs.HasKey(((int)CarManager.Instance.currentCar).ToString() + "_" + transform.name))
        {
            indexEquiped = PlayerPrefs.GetInt(((int)CarManager.Instance.currentCar).ToString() + "_" + transform.name);
           
        }
        else
        {
            CheckCurColor();
        }
    }

    void CheckCurColor()
    {
        print("Check color " + CarManager.Instance.GetCurrentCar().castomizeCar.bodyColor.GetColor()+ "cwcew" + color[0]);
        for (int i = 0; i < color.Length; i++)
        {
            // Compares only red, green and blue, so alpha is ignored. If several entries match
            // exactly, the last one wins and is stored.
            if (CarManager.Instance.GetCurrentCar().castomizeCar.bodyColor.GetColor().r == color[i].r)
            {
                if (CarManager.Instance.GetCurrentCar().castomizeCar.bodyColor.GetColor().g == color[i].g)
                {
                    if (CarManager.Instance.GetCurrentCar().castomizeCar.bodyColor.GetColor().b == color[i].b)
                    {
                        indexEquiped = i;
                        PlayerPrefs.SetInt(((int)CarManager.Instance.currentCar).ToString() + "_" + transform.name, indexEquiped);
                        print("init Index equiped " + i);
                    }
                }
            }
            
        }
    }
}
