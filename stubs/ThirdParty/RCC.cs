// Stand-in for the car-physics package (its controller, AI controller, camera, UI button and
// settings), not the package itself: written from the game's calls. The car does not drive itself:
// its speed is its Rigidbody's, which the host moves.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float maxspeed = 220;
    public float minEngineRPM = 1000;
    public float maxEngineRPM = 7000;
    public float steerAngle = 40;
    public float steerInput;
    public float brakeInput;
    public float boostInput = 1;
    public bool canControl = true;
    Quaternion defRotation;

    /// <summary>In km/h, from the Rigidbody's velocity in metres a second.</summary>
    public float speed { get { return GetComponent<Rigidbody>().velocity.magnitude * 3.6f; } }

    /// <summary>From idle to the limit as the speed goes from 0 to maxspeed.</summary>
    public float engineRPM { get { return Mathf.Lerp(minEngineRPM, maxEngineRPM, speed / maxspeed); } }

    void Awake()
    {
        defRotation = transform.rotation;
    }

    /// <summary>Puts the car back to the rotation it started with.</summary>
    void DefRotation()
    {
        transform.rotation = defRotation;
    }
}

public class RCC_AICarController : MonoBehaviour { }

public class RCC_Camera : MonoBehaviour { }

public class RCC_UIController : MonoBehaviour
{
    /// <summary>True while the player holds the button down.</summary>
    public bool pressing;
}

public class RCC_Settings
{
    static RCC_Settings instance;

    public static RCC_Settings Instance { get { return instance ?? (instance = new RCC_Settings()); } }

    public float gyroSensitivity = 2.5f;
    public float UIButtonSensitivity = 3;
}
