using UnityEngine;

/// <summary>
/// The waiting passengers' behaviour, switched on by the stops when the bus arrives.
/// </summary>
public class Passengers : MonoBehaviour
{
}
