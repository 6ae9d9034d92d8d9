// Stand-in for the tween package, not the package itself: the easing the game asks for, which is
// only ever the default, linear.
public class TweenMethods
{
    public delegate float TweenFunction(float start, float end, float t);

    public static float Linear(float start, float end, float t)
    {
        return start + (end - start) * t;
    }
}

public class TransitionHelper
{
    public enum TweenType { linear }

    public static TweenMethods.TweenFunction GetTweenFunction(TweenType type)
    {
        return TweenMethods.Linear;
    }
}
