/*
 * Feeds the material a y-axis rotation matrix through _Rotation, at Time.time * speed degrees, so
 * a speed of 2 turns it 2 degrees per second.
 */
using UnityEngine;

public class SetRotation : MonoBehaviour {

    public int angle = 30;
    public int speed = 2;
    // Update is called once per frame
    void Update () {
        Quaternion q = Quaternion.Euler(0, Time.time * speed, 0);
        Matrix4x4 m = new Matrix4x4();
        m.SetTRS(Vector3.zero, q, new Vector3(1, 1, 1));
        GetComponent<Renderer>().material.SetMatrix("_Rotation", m);
    }
}
