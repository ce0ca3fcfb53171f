using UnityEngine;

/// <summary>
/// Plays the menu's button click on this object's AudioSource. Awake stores the latest instance.
/// </summary>
public class SoundEffectsHelper : MonoBehaviour {
	public static SoundEffectsHelper Instance;
	void Awake()
	{
		Instance = this;
	}
	public void ButtonClickSoundEffect()
	{
		GetComponent<AudioSource>().Play();
	}
}
