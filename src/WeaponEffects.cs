using UnityEngine;

/// <summary>
/// Shows the Explosion object where a bomb went off. Awake stores the latest instance.
/// </summary>
public class WeaponEffects : MonoBehaviour {
	public static WeaponEffects Instance;
	public GameObject Explosion;
	void Awake()
	{
		Instance = this;
	}
	public void ExplosionEffect(Vector3 position)
	{
		Explosion.transform.position = position;
		Explosion.SetActive(true);
	}
}
