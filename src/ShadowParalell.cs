/*
 * Keeps an object under a moving parent at a fixed world height and x tilt, following only the
 * parent's x and z. StartEnable captures its pose, at once for an object named Trampline and after
 * 2.5 seconds otherwise. A GameManager restart snaps the object back to that captured pose.
 */
using UnityEngine;

public class ShadowParalell : MonoBehaviour
{
    private float defPosY;
    private Quaternion rot;
	private Vector3 defLocalPos;
    private float startTime;
    private bool enable;
    private float delaySave = 2.5f;
    void Awake()
    {
        startTime = Time.time;
		if (transform.name == "Trampline") {
			transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, 1);
			StartEnable ();
		}
        GameManager.onRestart += SetDefault;
    }

    void OnDestroy()
    {
        GameManager.onRestart -= SetDefault;
    }

    private void SetDefault()
    {
        transform.rotation = rot;
		transform.localPosition = defLocalPos;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time - startTime > delaySave && !enable)
        {
            StartEnable();
        }
        else if (enable)
        {
			transform.position = new Vector3(transform.parent.position.x, defPosY, transform.parent.position.z);
            // The captured x angle is kept, while the current y and z angles stay as they are.
            transform.rotation = Quaternion.Euler(rot.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
            // Drifting more than 10 units from the parent deactivates the object.
            if (Vector3.Distance(transform.parent.position, transform.position) > 10)
                gameObject.SetActive(false);
        }
    }

    void StartEnable()
    {
        rot = transform.rotation;
        defPosY = transform.position.y;
		defLocalPos = transform.localPosition;
        enable = true;
    }
}
