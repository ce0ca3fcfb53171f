using UnityEngine;

/// <summary>
/// Tutorial steps, in order: MoveTheJoystick, Setting, SensitivityAdjust, AgainSetting, Gernade.
/// Each step has a hint under ParentTutorialObj named after its flag. Awake stores the latest
/// instance.
/// </summary>
public class TutorialHandling : MonoBehaviour {
	public static TutorialHandling Instance;
	public bool Setting, SensitivityAdjust, AgainSetting, Gernade, MoveTheJoystick;
	public GameObject ParentTutorialObj;
	void Awake()
	{
		Instance = this;
	}
	/// <summary>
	/// Shows only the hint of the furthest step whose flag is true.
	/// </summary>
	public void OnlyOnceTrue()
	{
		string step = Gernade ? "Gernade" : AgainSetting ? "AgainSetting" : SensitivityAdjust ? "SensitivityAdjust"
			: Setting ? "Setting" : MoveTheJoystick ? "MoveTheJoystick" : "";
		foreach (Transform hint in ParentTutorialObj.transform)
		{
			hint.gameObject.SetActive(hint.name == step);
		}
	}
}
