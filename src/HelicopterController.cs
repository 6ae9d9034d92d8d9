/*
 * Moves a helicopter along z relative to the Rigidbody of the SetPlayerOnTraffic object, using two
 * flags as three states. While not catching, it pushes with an eased forceZ at a fixed height.
 * StartCatch sets catchingPlayer; FixedUpdate then steers its velocity straight at the player
 * until within 7 units on z, where LateUpdate freezes it. The end-race event sets catchPlayer,
 * which makes the player kinematic, parents it under the helicopter and lifts both.
 */
using UnityEngine;

public class HelicopterController : MonoBehaviour
{
    private Rigidbody rb;
    private Rigidbody player;

    private float forceZ;
    public float speed = 1;
    public float speedAngle = 1;
    public float heightBottomHeli = 7;
    private float rotationY = 180;

    private Vector3 deltaVelocity;
    private Vector3 lastVelocity;
    /// <summary>
    /// Player velocity is sampled only while neither catch state applies, so the lift and the chase
    /// cap use the speed from before the catch.
    /// </summary>
    private Vector3 lastVelocityPlayer;

    private bool catchingPlayer;
    private bool catchPlayer;

	// Use this for initialization
	void Start ()
    {
        SetPlayerOnTraffic player = FindObjectOfType(typeof(SetPlayerOnTraffic)) as SetPlayerOnTraffic;
        this.player = player.GetComponent<Rigidbody>();
        rb = GetComponent<Rigidbody>();
        lastVelocity = rb.velocity;
        GameManager.onEndRace += EndPursuit;
	}

    void OnDestroy()
    {
        GameManager.onEndRace -= EndPursuit;
    }

    void EndPursuit()
    {
        catchPlayer = true;
        if (rb)
        {
            rb.velocity = new Vector3(0, 2, lastVelocityPlayer.z);
        }
    }

    private void LateUpdate()
    {
        // Helicopter at larger z and the player faster by more than 5: the force eases toward
        // minus 15 times the speed gap, e.g. 30 against 20 gives -150.
        if(transform.position.z > player.transform.position.z && player.velocity.magnitude > rb.velocity.magnitude + 5)
        {
            forceZ = Mathf.Lerp(forceZ, -Mathf.Abs(player.velocity.magnitude - rb.velocity.magnitude) * 15, speed * Time.deltaTime);
            rotationY = 180;
        }
        else if (transform.position.z - player.transform.position.z < -10)
        {
            // More than 10 units below the player on z: the force eases toward the positive gap.
            // The yaw leans off 180 by twice the gap toward the player's side, clamped to 90..270;
            // a gap of 20 with the player to the right gives 140.
            forceZ = Mathf.Lerp(forceZ, Mathf.Abs(transform.position.z - player.transform.position.z), speed * Time.deltaTime);

            if(transform.position.x - player.transform.position.x < 0)
            {
                rotationY = Mathf.Lerp(rotationY, Mathf.Clamp(180 + (transform.position.z - player.transform.position.z) * 2, 90, 270), speedAngle * Time.deltaTime);
            }
            else
            {
                rotationY = Mathf.Lerp(rotationY, Mathf.Clamp(180 - (transform.position.z - player.transform.position.z) * 2, 90, 270), speedAngle * Time.deltaTime);
            }

        }
        else 
        {
            forceZ = Mathf.Lerp(forceZ, Mathf.Abs(transform.position.z - player.transform.position.z) / 10, speed * Time.deltaTime);
            rotationY = 180;
        }

        if (!catchingPlayer)
        {
            rb.AddForce(0, 0, forceZ);

            rb.constraints = RigidbodyConstraints.FreezePositionY;
        }
        else if(!catchPlayer && catchingPlayer)
        {
            if(Mathf.Abs(transform.position.z - player.transform.position.z) < 7)
            {
                rb.constraints = RigidbodyConstraints.FreezeAll;
                forceZ = 0;
            }
        }
        else if(catchPlayer)
        {
            player.isKinematic = true;
            player.useGravity = false;
            player.velocity = Vector3.zero;
            player.transform.SetParent(transform);
            player.transform.position = transform.position - Vector3.up * heightBottomHeli;
        }

        // Pitch follows the last physics step's change in z velocity at 50 degrees per unit, so
        // speeding up or braking tilts the body.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(-deltaVelocity.z * 50, rotationY, 0), speedAngle * Time.deltaTime);
    }

    private void FixedUpdate()
    {
        deltaVelocity = rb.velocity - lastVelocity;

        if (catchingPlayer && !catchPlayer && Mathf.Abs(transform.position.z - player.transform.position.z) > 7)
        {
            // Target velocity is 15 times the offset to the player, capped at 1.2 times the
            // player's recorded speed and blended in at 40 per second.
            rb.velocity = Vector3.Lerp(rb.velocity, Vector3.ClampMagnitude((player.transform.position - transform.position) * 15, lastVelocityPlayer.magnitude * 1.2f), 40 * Time.deltaTime);

            rb.constraints = RigidbodyConstraints.FreezePositionY;
        }
        else if(catchPlayer)
        {
            rb.velocity = Vector3.Lerp(rb.velocity, new Vector3(0, 5, lastVelocityPlayer.z), 20 * Time.deltaTime);
            rb.constraints = RigidbodyConstraints.None;
        } 
        else
        {
            lastVelocityPlayer = player.velocity;
        }

        lastVelocity = rb.velocity;
    }

    private void StartCatch()
    {
        catchingPlayer = true;
    }

    private void EndCatch()
    {
        catchingPlayer = false;
    }
}
