using UnityEngine;

/// <summary>
/// The steering wheel; UITriger switches it off and on through enabled.
/// </summary>
public class Rotation : MonoBehaviour {
}
