using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Raises onStart once, delay seconds after Start (3 by default).
/// </summary>
public class StartDelay : MonoBehaviour {
	public RCC_CarControllerV3 playerCar;
	public float delay = 3;

	public UnityEvent onStart;

	void Start()
	{
		Invoke ("Active", delay);
	}

	void Active()
	{
		onStart.Invoke ();
	}
}
