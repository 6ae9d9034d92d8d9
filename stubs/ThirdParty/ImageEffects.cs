// Stand-in for the two image-effect packages (bloom and motion blur), not the packages themselves:
// plain behaviours that are switched on and off; nothing is drawn.
using UnityEngine;

public class BloomPro : MonoBehaviour { }

public class CoolMotionBlur : MonoBehaviour { }
