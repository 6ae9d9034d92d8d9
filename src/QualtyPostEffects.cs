/*
 * Applies the current quality step's post-effect settings to the blur, bloom and reflection
 * objects, and reapplies them on each quality change. Where the step allows post effects, a
 * coroutine samples frame rate, turns on one more effect per passing round in the order
 * reflection, blur, bloom, and stores the outcome through SavePostFX, which writes the flags to
 * QualityManager and marks the check done.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class QualtyPostEffects : MonoBehaviour
{
  public CoolMotionBlur blur;
  public BloomPro bloom;
  public GameObject reflection;
  public Cubemap rtCubemap;
  int countPostFX;

  #region RUNTIME
  void Awake()
  {
    // OnEnable doubles as the handler, so a quality change reapplies exactly what enabling the
    // object does.
    QualityManager.onChangeQuality += OnEnable;
  }

  void OnEnable()
  {
    if (!QualityManager.Instance.GetCurrentQualityStep().postEffects)
    {
      blur.enabled = false;
      bloom.enabled = false;
      reflection.SetActive(false);
      // With reflections off, rtCubemap is bound as the global _CubeRT texture; the else branch
      // below and SavePostFX case 0 do the same.
      Shader.SetGlobalTexture("_CubeRT", rtCubemap);
      Debug.Log("low set quality");
    }
    else
    {
      blur.enabled = QualityManager.Instance.FXbloor;
      bloom.enabled = QualityManager.Instance.FXbloom;
      reflection.SetActive(QualityManager.Instance.FXrealtimeReflections);

      Debug.Log("Start set quality");

      countPostFX = 0;
      if (QualityManager.Instance.FXbloor)
      {
        countPostFX++;
      }

      if (QualityManager.Instance.FXbloom)
      {
        countPostFX++;
      }

      if (QualityManager.Instance.FXrealtimeReflections)
      {
        countPostFX++;
      }
      else
      {
        Shader.SetGlobalTexture("_CubeRT", rtCubemap);
      }
    }
  }

  void Start()
  {
    // The frame-rate check starts once the effects are first set, where the quality step has post
    // effects; it stops once its result is saved.
    if (QualityManager.Instance.GetCurrentQualityStep().postEffects)
      StartCoroutine(CheckPostFX());
  }

  void OnDestroy()
  {
    QualityManager.onChangeQuality -= OnEnable;
  }

  IEnumerator CheckPostFX()
  {
    // Five samples in all: one now and one after each of four one-second waits. For example 40,
    // 42, 38, 41 and 39 sum to 200, averaging 40.
    int sumFPS = FPScounter.Instance.GetFPS();
    for (int i = 0; i < 4; i++)
    {
      yield return new WaitForSeconds(1f);
      sumFPS += FPScounter.Instance.GetFPS();
    }

    // Once SetPostFX is true the check stops, so a coroutine restarted after saving ends after its
    // sampling without changing anything.
    if (GameManager.Instance.endRace == false && !QualityManager.Instance.SetPostFX)
    {
      float averqeFPS = sumFPS / 5f;
      Debug.Log("Average fps " + averqeFPS);

      float FPSTarget = 35;

      // Above 35 one more effect is turned on and the check reruns; above 30 up to 35 the current
      // set is kept; at 30 or below the count drops by one before saving. With the 40 average
      // above and reflection off, reflection turns on and countPostFX becomes 1.
      if (averqeFPS > FPSTarget)
      {
        if (!reflection.active)
        {
          reflection.SetActive(true);
          countPostFX = 1;
        }
        else if (!blur.enabled)
        {
          blur.enabled = true;
          countPostFX = 2;
        }
        else if (!bloom.enabled)
        {
          bloom.enabled = true;
          countPostFX = 3;
        }
        else
        {
          SavePostFX();
        }

        StartCoroutine(CheckPostFX());
      }
      else if (averqeFPS > FPSTarget - 5)
      {
        SavePostFX();
      }
      else
      {
        countPostFX = Mathf.Clamp(countPostFX - 1, 0, 3);
        SavePostFX();
      }

      Debug.Log("count post fx " + countPostFX);
    }
  }

  void SavePostFX()
  {
    // Counts map cumulatively: 1 is reflections only, 2 adds blur (FXbloor), 3 adds bloom, 0 turns
    // all off. Any other value leaves the flags unchanged but still marks the result saved.
    switch (countPostFX)
    {
      case 0:
        QualityManager.Instance.FXbloor = false;
        QualityManager.Instance.FXbloom = false;
        QualityManager.Instance.FXrealtimeReflections = false;
        Shader.SetGlobalTexture("_CubeRT", rtCubemap);
        break;

      case 1:
        QualityManager.Instance.FXbloor = false;
        QualityManager.Instance.FXbloom = false;
        QualityManager.Instance.FXrealtimeReflections = true;
        break;

      case 2:
        QualityManager.Instance.FXbloor = true;
        QualityManager.Instance.FXbloom = false;
        QualityManager.Instance.FXrealtimeReflections = true;
        break;

      case 3:
        QualityManager.Instance.FXbloor = true;
        QualityManager.Instance.FXbloom = true;
        QualityManager.Instance.FXrealtimeReflections = true;
        break;
    }
    QualityManager.Instance.SetPostFXToDevice();
  }

  IEnumerator CheckFPSMid()
  {
    int sumFPS = FPScounter.Instance.GetFPS();
    for (int i = 0; i < 4; i++)
    {
      yield return new WaitForSeconds(1f);
      sumFPS += FPScounter.Instance.GetFPS();
    }

    float averqeFPS = sumFPS / 5f;
    float FPSTarget = 40;

    if (averqeFPS > FPSTarget)
    {
      QualityManager.Instance.SetLevelQualityHigh();
    }
  }
  #endregion
}
