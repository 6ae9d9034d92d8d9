/*
 * Whenever enabled, copies the original label's current text into the copy label.
 */
using UnityEngine;
using UnityEngine.UI;

public class CopyText : MonoBehaviour
{
    public Text original, copy;

    private void OnEnable()
    {
        copy.text = original.text;
    }
}
