using UnityEngine;

/// <summary>
/// An enemy's target. An alert turns every AlliesBehavior within range of this one on the player.
/// </summary>
public class AlliesBehavior : MonoBehaviour {
	public CharacterStats target;
	public void AlertEveryoneInsideRangeTowardsPlayer(float range, CharacterStats player)
	{
		foreach (Collider hit in Physics.OverlapSphere(transform.position, range))
		{
			if (hit.GetComponent<AlliesBehavior>())
			{
				hit.GetComponent<AlliesBehavior>().target = player;
			}
		}
	}
}
