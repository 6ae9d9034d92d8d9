/*
 * When enabled, widens or narrows the image to the text's preferred width plus offset, keeping its
 * height.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UISetPreferredWidth : MonoBehaviour
{
    public Text text;
    public RectTransform img;
    public float offset = 10;

    void OnEnable()
    {
        StartCoroutine(ChangeSize());
    }

    IEnumerator ChangeSize()
    {
        // Measuring waits until frame end, so text changes made earlier this frame are counted.
        yield return new WaitForEndOfFrame();
        img.sizeDelta = new Vector2(text.preferredWidth + offset, img.sizeDelta.y);
    }
}
