/*
 * Keeps its body texture array available across scene loads.
 */
using UnityEngine;

public class StoreBodyTexture : MonoBehaviour
{
  public Texture2D[] textureBody;

  void Awake()
  {
    DontDestroyOnLoad(gameObject);
  }
}
