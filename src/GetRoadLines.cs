using UnityEngine;

/// <summary>
/// The road's lanes.
/// </summary>
public class GetRoadLines : MonoBehaviour
{
    /// <summary>
    /// The lanes' x positions, from left to right.
    /// </summary>
    public float[] positionLineX;
}
