// Stand-in for the frame-counter package, not the package itself: it keeps the mode it is set to and
// draws nothing.
namespace CodeStage.AdvancedFPSCounter
{
    public enum AFPSCounterOperationMode { Disabled, Normal }

    public class AFPSCounter
    {
        static AFPSCounter instance;

        public static AFPSCounter Instance { get { return instance ?? (instance = new AFPSCounter()); } }

        public AFPSCounterOperationMode OperationMode = AFPSCounterOperationMode.Normal;
    }
}
