using UnityEngine;

/// <summary>
/// Up and Down hold the weapon preview's state; the weapon picker clears them on every step.
/// </summary>
public class WeaponInfo : MonoBehaviour {
	public static bool Up;
	public static bool Down;
}
