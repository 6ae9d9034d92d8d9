/*
 * Scales this object's transform uniformly between two factors, either in or out, over scaled game
 * time. EnableIn or EnableOut records the start time and raises the start event. Update eases the
 * active direction each frame and writes the same value to x, y and z of localScale. On finishing
 * it clears the flag and raises the completion event.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ScaleUI : MonoBehaviour
{
    #region Scale In
    public bool enableOnStartIn = true;
    public bool enableOnStartOut = false;

    public float delayIn = 0;
    public float durationIn = 0.3f;
    public TransitionHelper.TweenType tweenTypeIn;

    public float scaleOnStartIn = 0;
    public float scaleOnCompleteIn = 1;

    public UnityEvent onStartIn;
    public UnityEvent onCompeteIn;

    #endregion

    #region Scale Out
    public float delayOut = 0;
    public float durationOut = 0.3f;
    public TransitionHelper.TweenType tweenTypeOut;

    public float scaleOnStartOut = 1;
    public float scaleOnCompleteOut = 0;

    public UnityEvent onStartOut;
    public UnityEvent onCompeteOut;
    #endregion

    private bool enabledIn = false;
    private bool enabledOut = false;
    private float timeStart;

    void OnEnable()
    {
        // Scaling in wins when both start flags are set; the scale stays unchanged until the next
        // Update applies the first eased value.
        if (enableOnStartIn)
            EnableIn();
        else if (enableOnStartOut)
            EnableOut();
    }

    public void EnableIn()
    {
        enabledIn = true;
        enabledOut = false;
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
        // For example, with durationIn 0.3 and delayIn 0.1, t is 0 before 0.1 s, 0.5 at 0.25 s,
        // and 1 from 0.4 s on.
        float t = Mathf.Clamp((Time.time - timeStart - delayIn) / durationIn, 0, 1);

        TweenMethods.TweenFunction ease = TransitionHelper.GetTweenFunction(tweenTypeIn);
        float scale = ease(scaleOnStartIn, scaleOnCompleteIn, t);
        transform.localScale = new Vector3(scale, scale, scale);

        if (t == 1)
        {
            enabledIn = false;
            onCompeteIn.Invoke();
        }
    }

    void FadeOut()
    {
        float t = Mathf.Clamp((Time.time - timeStart - delayOut) / durationOut, 0, 1);

        TweenMethods.TweenFunction ease = TransitionHelper.GetTweenFunction(tweenTypeOut);
        float scale = ease(scaleOnStartOut, scaleOnCompleteOut, t);
        transform.localScale = new Vector3(scale, scale, scale);

        // Only the frame that reaches t = 1 fires the completion event.
        if (t == 1)
        {
            enabledOut = false;
            onCompeteOut.Invoke();
        }
    }
}
