using UnityEngine;

/// <summary>
/// CutsceneOver is set once the mission cutscene has handed the controls back.
/// </summary>
public class TempGameManager : MonoBehaviour {
	public static bool CutsceneOver;
}
