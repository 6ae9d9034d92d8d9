/*
 * Shows the nitro count and refreshes it on each jump use or nitro purchase while enabled;
 * handlers are added on enable and removed on disable so they do not stack.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICountJump : MonoBehaviour
{
  public Text countJumpText;

  void OnEnable()
  {
    if (!countJumpText)
    {
      countJumpText = GetComponent<Text>();
    }
    ShowCount();
    GameManager.onUseJump += ShowCount;
    GamePurchaseManager.onPurchaseNitro += ShowCount;
  }

  void ShowCount()
  {
    countJumpText.text = GamePurchaseManager.Instance.GetNitro() + string.Empty;
  }

  public void TestAddJumps()
  {
    GamePurchaseManager.Instance.AddNitro(3);
  }

  void OnDisable()
  {
    GameManager.onUseJump -= ShowCount;
    GamePurchaseManager.onPurchaseNitro -= ShowCount;
  }
}
