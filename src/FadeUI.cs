/*
 * Fades a CanvasGroup's alpha between set values, either in or out, over unscaled time. EnableIn
 * or EnableOut records the start time, sets the starting alpha and raises the start event. Update
 * then advances the active direction each frame until the eased value reaches its end, clears the
 * flag and raises the completion event. Unscaled time keeps the fade moving while Time.timeScale
 * is zero.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FadeUI : MonoBehaviour
{
    private CanvasGroup canvas;

    #region Fade In
    public bool enableOnStartIn = true;
    public bool enableOnStartOut = false;

    public float delayIn = 0;
    public float durationIn = 0.3f;
    public TransitionHelper.TweenType tweenTypeIn;

    public float alphaOnStartIn = 0;
    public float alphaOnCompleteIn = 1;

    public UnityEvent onStartIn;
    public UnityEvent onCompeteIn;

    #endregion

    #region Fade Out
    public float delayOut = 0;
    public float durationOut = 0.3f;
    public TransitionHelper.TweenType tweenTypeOut;

    public float alphaOnStartOut = 1;
    public float alphaOnCompleteOut = 0;

    public UnityEvent onStartOut;
    public UnityEvent onCompeteOut;
    #endregion

    private bool enabledIn = false;
    private bool enabledOut = false;
    private float timeStart;

    void Awake()
    {
        canvas = GetComponent<CanvasGroup>();
    }

    void Start()
    {
        canvas = GetComponent<CanvasGroup>();
    }

    void OnEnable()
    {
        // Fading in takes priority when both flags are set; with neither set, nothing runs until
        // EnableIn or EnableOut is called.
        if (enableOnStartIn)
            EnableIn();
        else if (enableOnStartOut)
            EnableOut();
    }

    public void EnableIn()
    {
        enabledIn = true;
        enabledOut = false;
        timeStart = Time.unscaledTime;
        // Looks up the CanvasGroup if it is not yet cached, so the call works even before Awake
        // has set it.
        if (!canvas)
            canvas = GetComponent<CanvasGroup>();

        canvas.alpha = alphaOnStartIn;
        onStartIn.Invoke();
    }

    public void EnableOut()
    {
        enabledOut = true;
        enabledIn = false;
        timeStart = Time.unscaledTime;
        if (!canvas)
            canvas = GetComponent<CanvasGroup>();

        canvas.alpha = alphaOnStartOut;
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
        // Progress during the delay is negative and clamps to 0. For example, delayIn 0.1,
        // durationIn 0.3 and 0.25 s elapsed give (0.25-0.1)/0.3 = 0.5.
        float t = Mathf.Clamp((Time.unscaledTime - timeStart - delayIn) / durationIn, 0, 1);

        TweenMethods.TweenFunction ease = TransitionHelper.GetTweenFunction(tweenTypeIn);
        canvas.alpha = ease(alphaOnStartIn, alphaOnCompleteIn, t);

        // Clearing the flag makes the completion event fire once per run.
        if (t == 1)
        {
            enabledIn = false;
            onCompeteIn.Invoke();
        }
    }

    void FadeOut()
    {
        float t = Mathf.Clamp((Time.unscaledTime - timeStart - delayOut) / durationOut, 0, 1);

        TweenMethods.TweenFunction ease = TransitionHelper.GetTweenFunction(tweenTypeOut);
        canvas.alpha = ease(alphaOnStartOut, alphaOnCompleteOut, t);

        if (t == 1)
        {
            enabledOut = false;
            onCompeteOut.Invoke();
        }
    }
}
