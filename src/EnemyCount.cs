using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the enemies left when the objective is to kill them all; ActiveObjectivePanel completes
/// the level. Awake stores the latest instance.
/// </summary>
public class EnemyCount : MonoBehaviour {
	public static EnemyCount Instance;
	public bool KillAllEnemies;
	public int Counter;
	public Text EnemyLeft;
	void Awake()
	{
		Instance = this;
	}
	public void ActiveObjectivePanel()
	{
		CanvasHandler.GameComplete_bool = true;
	}
}
