/*
 * Widens or narrows this rect by how far the widest target text's preferred width differs from
 * defPrefferedWidth, measured from the width it had at Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStarsSubstrateWidth : MonoBehaviour
{
  public Text[] textTargets;
  public int defPrefferedWidth;
  float defWidth;

  void Awake()
  {
    defWidth = GetComponent<RectTransform>().sizeDelta.x;
  }

  void OnEnable()
  {
    if (defPrefferedWidth != MaxPrefferedWidth())
    {
      // For example a starting width 200, design width 80 and widest text 110 give 230; an empty
      // textTargets array throws in MaxPrefferedWidth.
      float targetWidth = MaxPrefferedWidth() - defPrefferedWidth;
      GetComponent<RectTransform>().sizeDelta = new Vector2(defWidth + targetWidth, GetComponent<RectTransform>().sizeDelta.y);
    }
  }

  float MaxPrefferedWidth()
  {
    float num = textTargets[0].preferredWidth;
    for (int i = 0; i < textTargets.Length; i++)
    {
      if (textTargets[i].preferredWidth > num)
      {
        num = textTargets[i].preferredWidth;
      }
    }
    return num;
  }
}
