using UnityEngine;

public class AIRestart : MonoBehaviour
{
    RCC_CarControllerV3 player;
    private Rigidbody playerRb;

    private Rigidbody rb;

    private Vector3 defPos;
    private Quaternion defRot;

    // Use this for initialization
    void Start()
    {
        player = GameManager.Instance.player;
        rb = GetComponent<Rigidbody>();
        playerRb = player.GetComponent<Rigidbody>();
        defPos = rb.transform.position;
        defRot = rb.transform.rotation;
    }

    void Update()
    {
        // Once the player is more than 150 units past this car toward negative z, the car is moved
        // ahead again.
        if (player.transform.position.z < transform.position.z - 150)
        {
            Replace();
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag == "Car")
        {
            if (collision.relativeVelocity.magnitude > 20)
            {
                Debug.Log("AI crash car");
            }
        }
    }

    private void Replace()
    {
        rb.transform.rotation = defRot;
        // Respawns 75 units ahead of the player (toward negative z), in its starting lane and
        // height, at 70% of the player's forward speed.
        rb.transform.position = new Vector3(defPos.x, defPos.y, player.transform.position.z - 75);
        rb.velocity = new Vector3(0, 0, playerRb.velocity.z * 0.7f);
        rb.angularVelocity = Vector3.zero;
    }
}
