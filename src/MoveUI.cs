/*
 * Slides a RectTransform's anchored position between two points, either in or out, over scaled
 * game time. EnableIn or EnableOut records the start time and raises the start event. Update then
 * eases x and y separately each frame for the active direction. On finishing it clears the flag,
 * raises the completion event and snaps to the end point. Because Time.time is scaled, the move
 * stalls while Time.timeScale is zero.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MoveUI : MonoBehaviour
{
    public RectTransform rect;

    #region Move In
    public bool enableOnStartIn = true;
    public bool enableOnStartOut = false;

    public float delayIn = 0;
    public float durationIn = 0.3f;
    public TransitionHelper.TweenType tweenTypeIn;

    public Vector2 posOnStartIn = Vector2.zero;
    public Vector2 posOnCompleteIn = Vector2.zero;

    public UnityEvent onStartIn;
    public UnityEvent onCompeteIn;

    #endregion

    #region Move Out
    public float delayOut = 0;
    public float durationOut = 0.3f;
    public TransitionHelper.TweenType tweenTypeOut;

    public Vector2 posOnStartOut = Vector2.zero;
    public Vector2 posOnCompleteOut = Vector2.zero;

    public UnityEvent onStartOut;
    public UnityEvent onCompeteOut;
    #endregion

    private bool enabledIn = false;
    private bool enabledOut = false;
    private float timeStart;

    void OnEnable()
    {
        // Replaces any rect assigned in the Inspector with this object's own RectTransform.
        rect = GetComponent<RectTransform>();
        if (enableOnStartIn)
            EnableIn();
        else if (enableOnStartOut)
            EnableOut();
    }

    public void EnableIn()
    {
        enabledIn = true;
        enabledOut = false;
        // The position is not set here; the next Update writes it first.
        timeStart = Time.time;
        onStartIn.Invoke();
    }

    public void EnableOut()
    {
        enabledOut = true;
        enabledIn = false;
        timeStart = Time.time;
        onStartOut.Invoke();
    }

    void Update()
    {
        if (enabledIn)
            FadeIn();
        else if (enabledOut)
            FadeOut();
    }

    void FadeIn()
    {
        // Negative progress during delayIn clamps to 0. For example, delayIn 0 and durationIn 0.3
        // give t = 0.5 at 0.15 s.
        float t = Mathf.Clamp((Time.time - timeStart - delayIn) / durationIn, 0, 1);

        TweenMethods.TweenFunction ease = TransitionHelper.GetTweenFunction(tweenTypeIn);
        float x = ease(posOnStartIn.x, posOnCompleteIn.x, t);
        float y = ease(posOnStartIn.y, posOnCompleteIn.y, t);
        rect.anchoredPosition = new Vector2(x, y);

        if (t == 1)
        {
            enabledIn = false;
            onCompeteIn.Invoke();
            // This is set after the event, so the final position is exactly posOnCompleteIn
            // whatever the ease returns at t = 1.
            rect.anchoredPosition = posOnCompleteIn;
        }
    }

    void FadeOut()
    {
        float t = Mathf.Clamp((Time.time - timeStart - delayOut) / durationOut, 0, 1);

        TweenMethods.TweenFunction ease = TransitionHelper.GetTweenFunction(tweenTypeOut);
        float x = ease(posOnStartOut.x, posOnCompleteOut.x, t);
        float y = ease(posOnStartOut.y, posOnCompleteOut.y, t);
        rect.anchoredPosition = new Vector2(x, y);

        if (t == 1)
        {
            enabledOut = false;
            onCompeteOut.Invoke();
            rect.anchoredPosition = posOnCompleteOut;
        }
    }
}
