/*
 * Slider callbacks that copy slider values into the shared RCC_Settings button and gyro
 * sensitivities.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetSensativeControl : MonoBehaviour
{
    public Slider sens;
    public Slider gravity;

    public void SetSensative()
    {
        RCC_Settings.Instance.UIButtonSensitivity = sens.value;
    }
    public void SetGravity()
    {
        RCC_Settings.Instance.gyroSensitivity = gravity.value;
    }
}
