using UnityEngine;
using UnityEngine.UI;

public class UIVersion : MonoBehaviour
{

  // Use this for initialization
  void Start()
  {
    // Application.version is the bundle version from the player settings.
    GetComponent<Text>().text = "Version: " + Application.version;
  }
}
