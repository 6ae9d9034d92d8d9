/*
 * Runs a timed jump boost on the player car. EnableJump sets boostInput to 2.5, shows the
 * trampoline object and pushes the car down, then schedules DisableJump after timeEnabled seconds
 * to undo all of it. FixedUpdate treats boostInput equal to 2.5 as the sign that the jump is
 * active.
 */
using UnityEngine;

public class JumpController : MonoBehaviour {
	private RCC_CarControllerV3 player;
    private ConstantForce constForce; 
	private Rigidbody rb;
	public GameObject trampline;
	private float timeEnabled = 5;

    // Use this for initialization
    void Start()
    {
        player = GameManager.Instance.player;
        rb = GameManager.Instance.player.GetComponent<Rigidbody>();
        constForce = transform.GetComponentInParent<ConstantForce>();
        if (CarManager.Instance.currentCar == CarManager.PlayerCar.FlipFlop)
            EnableFlipFlop();
    }

	public void EnableJump()
	{
        player.boostInput = 2.5f;
        trampline.SetActive(true);
        GameManager.Instance.useJump = true;
        Invoke("DisableJump", timeEnabled);
        Debug.Log("Use jump");
        // Counts jump uses across sessions under the UsingNitro key.
        PlayerPrefs.SetInt("UsingNitro", PlayerPrefs.GetInt("UsingNitro") + 1);
        constForce.force = new Vector3(0, -10000, 0);
    }

    public void EnableFlipFlop()
    {
        GameManager.Instance.useJump = true;
    }

	void FixedUpdate()
	{
        // While the jump is active, the downward force is reapplied and x and z angular velocity
        // are cleared, so the car keeps only its yaw spin.
        if (player.boostInput == 2.5f)
        {
            constForce.force = new Vector3(0, -10000, 0);
            rb.angularVelocity = new Vector3(0, rb.angularVelocity.y, 0);
        }
    }

	void DisableJump()
	{
        player.boostInput = 1;
        GameManager.Instance.useJump = false;
 	    trampline.SetActive (false);
        constForce.force = new Vector3(0, 0, 0);
    }
}
