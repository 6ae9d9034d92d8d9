/*
 * Blends the rain's local position and rotation from their start values toward highSpeedTransform
 * as the player speeds up.
 */
using UnityEngine;

public class RainRotation : MonoBehaviour {
    public Transform highSpeedTransform;
    private Vector3 defLocalPos;
    private Quaternion defLocalRot;
    private RCC_CarControllerV3 player;
    // Use this for initialization
    void Start () {
        defLocalPos = transform.localPosition;
        defLocalRot = transform.localRotation;
        player = GameManager.Instance.player;
    }
	
	// Update is called once per frame
	void Update () {
        // The blend factor is clamped to 0..1. A speed of 40 or less gives 0, 150 or more gives 1,
        // and 95 gives 0.5.
        transform.localPosition = Vector3.Lerp(defLocalPos, highSpeedTransform.localPosition, Mathf.Clamp01((player.speed - 40) / 110));
        transform.localRotation = Quaternion.Lerp(defLocalRot, highSpeedTransform.localRotation, Mathf.Clamp01((player.speed - 40) / 110));
    }
}
