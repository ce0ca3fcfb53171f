using UnityEngine;

/// <summary>
/// A character's health; -1 marks a kill.
/// </summary>
public class CharacterStats : MonoBehaviour {
	public float health;
}
