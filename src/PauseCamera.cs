/*
 * While enabled, eases a camera toward a pose offset from the player, and eases its second child
 * camera's field of view toward 60.
 */
using UnityEngine;

public class PauseCamera : MonoBehaviour {

	public Transform cam;
    private Camera camFOV;
    public Vector3 posOffset;
    public Vector3 rotOffset;
    public float speed = 1;
    private Vector3 defPos;
    private Quaternion defRot;
    private Transform player;

    void OnEnable()
    {
        defPos = cam.position;
        defRot = cam.rotation;
        player = GameManager.Instance.player.transform;
        // The Camera is taken from child index 1 of cam, so that child order must be kept.
        camFOV = cam.GetChild(1).GetComponent<Camera>();
    }

    void Update()
    {
        // Unscaled delta time keeps this motion going when Time.timeScale is 0.
        cam.position = Vector3.Lerp(cam.position, player.position + posOffset, speed * Time.unscaledDeltaTime);
        cam.rotation = Quaternion.Lerp(cam.rotation, Quaternion.Euler(player.rotation.eulerAngles.x + rotOffset.x, player.rotation.eulerAngles.y + rotOffset.y, player.rotation.eulerAngles.z + rotOffset.z), speed * Time.unscaledDeltaTime);
        camFOV.fieldOfView = Mathf.Lerp(camFOV.fieldOfView, 60, speed * Time.unscaledDeltaTime);
    }
	
}
