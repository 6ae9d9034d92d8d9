/*
 * Eases this object every frame toward the waypoint picked by ChangePoint. It matches both
 * position and rotation, and speed sets how large each step is.
 */
using UnityEngine;

public class CameraPosition : MonoBehaviour {

    public Transform[] points;
    public int currentPoint;
    public float speed = 10;
	// Update is called once per frame
	void Update ()
    {
        transform.position = Vector3.Slerp(transform.position, points[currentPoint].position, Time.deltaTime * speed);
        transform.rotation = Quaternion.Slerp(transform.rotation, points[currentPoint].rotation, Time.deltaTime * speed);
	}

    public void ChangePoint(int value)
    {
        currentPoint = value;
    }
}
