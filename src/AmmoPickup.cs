using UnityEngine;

/// <summary>
/// Adds ammoToAdd to the remaining bullets, a count the HUD keeps in its label. Awake stores the
/// latest instance.
/// </summary>
public class AmmoPickup : MonoBehaviour {
	public static AmmoPickup Instance;
	public int ammoToAdd;
	void Awake()
	{
		Instance = this;
	}
	public void PickUpItem()
	{
		int bullets = int.Parse(ButtonController.Instance.RemainingBullets.text) + ammoToAdd;
		ButtonController.Instance.RemainingBullets.text = bullets.ToString();
	}
}
