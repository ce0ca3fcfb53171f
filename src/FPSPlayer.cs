using UnityEngine;

/// <summary>
/// The player. Damage lowers its CharacterStats health; at 0 or below the game is over. Awake
/// stores the latest instance.
/// </summary>
public class FPSPlayer : MonoBehaviour {
	public static FPSPlayer Instance;
	public bool crosshairEnabled;
	void Awake()
	{
		Instance = this;
	}
	public void ApplyDamage(float damage, Transform attacker, bool isMeleeDamage)
	{
		CharacterStats stats = GetComponent<CharacterStats>();
		stats.health -= damage;
		if (stats.health <= 0)
		{
			CanvasHandler.GameOver_bool = true;
		}
	}
}
