/*
 * Plays an intro camera path. The camera jumps to each point's targetFrom, eases toward its
 * targetTo every frame, and moves on to the next point after that point's delay. After the last
 * point it restores the camera's starting local pose, unparents, enables RCC_Camera and disables
 * itself.
 */
using UnityEngine;
using System.Collections;

public class StartMoveCamera : MonoBehaviour {
	[System.Serializable]
	public class CameraPoint
	{
		public Transform targetFrom;
		public Transform targetTo;
		public float speed = 1;
		public float delay = 1;
	}
	public Transform cam;
	public CameraPoint[] points;
	private int currentPoint;

	private Vector3 defPos;
	private Quaternion defRot;

	void Start()
	{
		defPos = cam.localPosition;
		defRot = cam.localRotation;
		// The first point's targets are replaced by scene objects named CameraFrom and CameraTo,
		// which must exist when Start runs.
		points [currentPoint].targetFrom = GameObject.Find ("CameraFrom").transform;
		points [currentPoint].targetTo = GameObject.Find ("CameraTo").transform;
		transform.SetParent (points [currentPoint].targetFrom);
		cam.position = points[currentPoint].targetFrom.position;
		cam.rotation = points[currentPoint].targetFrom.rotation;
		StartCoroutine (Delay (points [currentPoint].delay));
	}
	// Update is called once per frame
	void Update () {
		// Each frame covers a speed * deltaTime share of the remaining gap, so the motion slows as
		// it nears the target.
		cam.position = Vector3.Lerp(cam.position, points[currentPoint].targetTo.position, points[currentPoint].speed * Time.deltaTime);
		cam.rotation = Quaternion.Lerp(cam.rotation, points[currentPoint].targetTo.rotation, points[currentPoint].speed * Time.deltaTime);
	}

	void OnDestroy()
	{
		defPos = cam.localPosition;
		defRot = cam.localRotation;
		StopAllCoroutines ();
	}

	IEnumerator Delay(float delay)
	{
		yield return new WaitForSeconds (delay);
		// Each Delay run starts the next one, which chains one coroutine per point.
		if (currentPoint == points.Length - 1) {
			cam.localPosition = defPos;
			cam.localRotation = defRot;
			StopAllCoroutines ();
			transform.SetParent (null);
			GetComponent<RCC_Camera> ().enabled = true;
			enabled = false;
			yield break;
		}
		currentPoint++;
		cam.position = points[currentPoint].targetFrom.position;
		cam.rotation = points[currentPoint].targetFrom.rotation;
		StartCoroutine (Delay (points [currentPoint].delay));
	}
}
