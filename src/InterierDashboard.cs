/*
 * Drives a car's interior gauges and steering wheel each frame from the RCC_CarControllerV3 on a
 * parent. The RPM and speed needles get a world z angle, and the wheel eases toward a yaw taken
 * from the steering state.
 */
using UnityEngine;

public class InterierDashboard : MonoBehaviour {
    RCC_CarControllerV3 carController;
    public GameObject RPMNeedle;
    public GameObject KMHNeedle;
    public Transform steerWheel;
    public float RPMOffset;
    public float KMHOffset;
    public float coefficientSteerWheel = 3;
    // Use this for initialization
    void Start () {
        // This lookup runs once in Start, so the dashboard must sit under the car controller in
        // the hierarchy.
        carController = GetComponentInParent<RCC_CarControllerV3>();
    }

	// Update is called once per frame
	void Update () {
        if (RPMNeedle) {
            // One degree per 50 RPM after the offset, so 3000 RPM with a zero offset gives 60
            // degrees.
            float zAngleRPM = (carController.engineRPM + RPMOffset) / 50;
            RPMNeedle.transform.eulerAngles = new Vector3(RPMNeedle.transform.eulerAngles.x, RPMNeedle.transform.eulerAngles.y, zAngleRPM);
        }
        if (KMHNeedle) {
            // Speed maps one to one into degrees, so 90 with an offset of -20 gives 70.
            float zAngleKMH = carController.speed + KMHOffset;
            KMHNeedle.transform.eulerAngles = new Vector3 (KMHNeedle.transform.eulerAngles.x, KMHNeedle.transform.eulerAngles.y, zAngleKMH);
        }
        if (steerWheel) {
            // Eases toward a yaw of steerAngle * steerInput * coefficient, keeping the wheel's pitch
            // and roll; 40 * 0.5 * 3 gives 60 degrees.
            steerWheel.localRotation = Quaternion.Slerp(steerWheel.localRotation, Quaternion.Euler(steerWheel.localRotation.eulerAngles.x, carController.steerAngle * carController.steerInput * coefficientSteerWheel , steerWheel.localRotation.eulerAngles.z), Time.deltaTime * 5f);
        }
    }
}
