/*
 * Tweens one local Euler axis between two angles, with separate "in" and "out" settings. OnEnable
 * starts the in tween if enableOnStartIn is set, otherwise the out tween if enableOnStartOut is
 * set. EnableIn and EnableOut record the start time and fire their start event. Update runs
 * whichever is active, preferring in. Each frame maps time past the delay to t in [0,1], gets the
 * angle from the TransitionHelper tween and keeps the other two axes. At t = 1 the flag clears and
 * the complete event fires.
 */
using UnityEngine;
using UnityEngine.Events;

public class RotateUI : MonoBehaviour {

    public enum Axis
    {
        x, y, z
    }

    public bool enableOnStartOut;
    public bool enableOnStartIn = true;

    public Axis axis = Axis.x;

    public float delayIn;
    public float durationIn = 0.3f;
    public TransitionHelper.TweenType tweenTypeIn;
    public float angleOnStartIn;
    public float angleOnCompleteIn = 1f;
    public UnityEvent onStartIn;
    public UnityEvent onCompeteIn;

    public float delayOut;
    public float durationOut = 0.3f;
    public TransitionHelper.TweenType tweenTypeOut;
    public float angleOnCompleteOut;
    public float angleOnStartOut = 1f;
    public UnityEvent onStartOut;
    public UnityEvent onCompeteOut;

    bool enabledIn;
    bool enabledOut;

    /// <summary>
    /// Both directions share this clock, so calling EnableOut during the in tween restarts it. The
    /// in tween still runs first, because Update checks enabledIn before enabledOut.
    /// </summary>
    private float timeStart;

    private void OnEnable()
    {
        if(enableOnStartIn)
            EnableIn();
        else if(enableOnStartOut)
            EnableOut();
    }

    public void EnableIn()
    {
        enabledIn = true;
        timeStart = Time.time;
        onStartIn.Invoke();
    }

    public void EnableOut()
    {
        enabledOut = true;
        timeStart = Time.time;
        onStartOut.Invoke();
    }

    private void Update()
    {
        if (enabledIn)
            FadeIn();
        else if (enabledOut)
            FadeOut();
    }

    private void FadeIn()
    {
        // For example, with delayIn 0.2 and durationIn 0.3, at 0.35 s after start t = (0.35 - 0.2)
        // / 0.3 = 0.5. Before the delay ends the value is negative and clamps to 0, which holds
        // the start angle.
        float timePassed = (Time.time - timeStart - delayIn) / durationIn;
        float t = Mathf.Clamp(timePassed, 0.0f, 1.0f);

        TweenMethods.TweenFunction tween = TransitionHelper.GetTweenFunction(tweenTypeIn);
        float val = tween(angleOnStartIn, angleOnCompleteIn, t);

        Quaternion q = Quaternion.identity;

        switch(axis)
        {
            case Axis.x:
                // The other two axes are read back from the current rotation each frame, so only
                // the chosen axis changes.
                q = Quaternion.Euler(val, transform.localRotation.eulerAngles.y, transform.localRotation.eulerAngles.z);
                break;
            case Axis.y:
                q = Quaternion.Euler(transform.localRotation.eulerAngles.x, val, transform.localRotation.eulerAngles.z);
                break;
            case Axis.z:
                q = Quaternion.Euler(transform.localRotation.eulerAngles.x, transform.localRotation.eulerAngles.y, val);
                break;
        }


        transform.localRotation = q;

        // Clamp returns exactly 1 once time passes the end, so this exact comparison ends the
        // tween.
        if (t == 1.0f)
        {
            enabledIn = false;
            onCompeteIn.Invoke();
        }
    }

    private void FadeOut()
    {
        // This works like FadeIn, using the out delay, duration and angles.
        float timePassed = (Time.time - timeStart - delayOut) / durationOut;
        float t = Mathf.Clamp(timePassed, 0.0f, 1.0f);

        TweenMethods.TweenFunction tween = TransitionHelper.GetTweenFunction(tweenTypeOut);
        float val = tween(angleOnStartOut, angleOnCompleteOut, t);

        Quaternion q = Quaternion.identity;

        switch (axis)
        {
            case Axis.x:
                q = Quaternion.Euler(val, transform.localRotation.eulerAngles.y, transform.localRotation.eulerAngles.z);
                break;
            case Axis.y:
                q = Quaternion.Euler(transform.localRotation.eulerAngles.x, val, transform.localRotation.eulerAngles.z);
                break;
            case Axis.z:
                q = Quaternion.Euler(transform.localRotation.eulerAngles.x, transform.localRotation.eulerAngles.y, val);
                break;
        }

        transform.localRotation = q;

        if (t == 1.0f)
        {
            enabledOut = false;
            onCompeteOut.Invoke();
        }
    }
}
