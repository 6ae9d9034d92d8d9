/*
 * Survives scene loads, publishes its serialized init as QualityManager.Instance and loads saved
 * quality; when the saved version differs from the build, it restamps the version and saves again.
 */
using UnityEngine;

public class QualityManagerMono : MonoBehaviour
{
  public QualityManager init;

  void Awake()
  {
    DontDestroyOnLoad(gameObject);
    QualityManager.Instance = init;
    SaveLoadData.LoadQuality();

    if (Application.version != QualityManager.Instance.GetVersion())
    {
      ReplaceRaceParametrs();
    }
  }

  void ReplaceRaceParametrs()
  {
    QualityManager.Instance.levelsQuality = init.levelsQuality;
    QualityManager.Instance.SetVersion();
    SaveLoadData.SaveQuality();
  }
}
