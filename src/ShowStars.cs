/*
 * Recomputes the star total once at Start and shows it as text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowStars : MonoBehaviour
{
  public Text text;

  void Start()
  {
    Chapters.Instance.SumStars();
    text.text = Chapters.Instance.countStars + string.Empty;
  }
}
