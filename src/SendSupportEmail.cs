/*
 * Opens the device's mail handler with a prefilled support recipient and subject.
 */
using UnityEngine;

public class SendSupportEmail : MonoBehaviour
{
  public void SendEmail()
  {
    Application.OpenURL("mailto:support@racingstudio.example?subject=SR: Racing game");
  }
}
