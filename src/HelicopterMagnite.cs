/*
 * Shrinks the magnite transform's height toward a tenth of its starting y scale while hidden, and
 * grows it back to full while a catch is on, easing at rate 1 down and 2 up. It starts hidden, so
 * a starting y scale of 2 settles toward 0.2.
 */
using UnityEngine;

public class HelicopterMagnite : MonoBehaviour
{
    public Transform magnite;
    private float defScale;

    private void EndCatch()
    {
        hide = true;
    }

    private void StartCatch()
    {
        hide = false;
    }

    private bool hide = true;

    private void Start()
    {
        defScale = magnite.localScale.y;
    }

    private void Update()
    {
        if (hide)
        {
            magnite.localScale = Vector3.Lerp(magnite.localScale, new Vector3(magnite.localScale.x, defScale / 10, magnite.localScale.z), 1 * Time.deltaTime);
        }
        else
        {
            magnite.localScale = Vector3.Lerp(magnite.localScale, new Vector3(magnite.localScale.x, defScale, magnite.localScale.z), 2 * Time.deltaTime);
        }
    }
}
