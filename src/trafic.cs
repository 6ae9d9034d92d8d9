using UnityEngine;

/// <summary>
/// A car of the traffic.
/// </summary>
public class trafic : MonoBehaviour
{
}
