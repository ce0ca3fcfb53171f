using UnityEngine;

/// <summary>
/// Counter is the stage in view on the level selection panel; 0 is the first stage.
/// </summary>
public class StagesSelectionWithAnimation : MonoBehaviour {
	public static int Counter;
}
