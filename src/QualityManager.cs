/*
 * Holds the shared quality settings: a static Instance, three quality steps indexed by the current
 * level, post-effect flags and a stored version string. Each SetLevelQuality method sets the
 * level, raises onChangeQuality so subscribed scene objects re-read the current step, and then
 * saves through SaveLoadData.
 */
using UnityEngine;

[System.Serializable]
public class QualityManager
{
  public static QualityManager Instance;

  /// <summary>
  /// Set by SetPostFXToDevice once the frame-rate check has stored its result; QualtyPostEffects
  /// runs no further checks while it is true.
  /// </summary>
  public bool SetPostFX;
  private string version = "0.01";

  public LevelsQuality currentLevelQuality = LevelsQuality.Medium;


  /// <summary>
  /// Indexed by the LevelsQuality value (Low 0, Medium 1, High 2), so it needs three entries.
  /// </summary>
  public QualityStep[] levelsQuality = new QualityStep[3];

  public enum LevelsQuality
  {
    Low,
    Medium,
    High
  }

  [System.Serializable]
  public class QualityStep
  {
    public bool trafficInsideGlass;
    public float LODMultiplier;
    public bool lightsOnLevel;
    public bool rain;
    public bool unlitTraffic;
    public bool postEffects;
  }


  [HideInInspector]
  public bool FXbloom;

  [HideInInspector]
  public bool FXbloor;

  [HideInInspector]
  public bool FXrealtimeReflections = true;

  LevelsQuality m_currentLevelQuality = LevelsQuality.Medium;

  public void SetPostFXToDevice()
  {
    SetPostFX = true;
    Debug.Log("Set high quality");
    SaveLoadData.SaveQuality();
  }

  public string GetVersion()
  {
    return version;
  }

  public void SetVersion()
  {
    version = Application.version;
  }

  public QualityStep GetCurrentQualityStep()
  {
    return levelsQuality[(int)currentLevelQuality];
  }

  public delegate void OnChangeQuality();
  public static event OnChangeQuality onChangeQuality;

  public void SetLevelQualityHigh()
  {
    Debug.Log("SetLevelQualityHigh");
    currentLevelQuality = LevelsQuality.High;
    if (onChangeQuality != null)
    {
      onChangeQuality();
    }
    SaveLoadData.SaveQuality();
  }

  public void SetLevelQualityMedium()
  {
    Debug.Log("SetLevelQualityMedium");
    currentLevelQuality = LevelsQuality.Medium;
    if (onChangeQuality != null)
    {
      onChangeQuality();
    }
    SaveLoadData.SaveQuality();
  }

  public void SetLevelQualityLow()
  {
    Debug.Log("SetLevelQualityLow");
    currentLevelQuality = LevelsQuality.Low;
    if (onChangeQuality != null)
    {
      onChangeQuality();
    }
    SaveLoadData.SaveQuality();
  }

  /// <summary>
  /// Removes every subscriber at once, including objects that would otherwise unsubscribe
  /// themselves in OnDestroy.
  /// </summary>
  public void NullDelegate()
  {
    onChangeQuality = null;
  }
}
