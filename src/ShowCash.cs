/*
 * Shows current cash on enable and after each onPurchase event, even while disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowCash : MonoBehaviour
{
  Text cashText;

  void Start()
  {
    GamePurchaseManager.onPurchase += UpdateCash;
  }

  void OnEnable()
  {
    // OnEnable runs before Start, so the Text is fetched here on first use.
    if (!cashText)
    {
      cashText = GetComponent<Text>();
    }
    cashText.text = GamePurchaseManager.Instance.GetCash() + string.Empty;
  }

  void UpdateCash()
  {
    OnEnable();
  }

  void OnDestroy()
  {
    GamePurchaseManager.onPurchase -= UpdateCash;
  }
}
