using UnityEngine;

/*
	GCNenemyComponent: an enemy's network identity and, in multiplayer, the target it chases
*/
public class GCNenemyComponent : MonoBehaviour {
	
	/// <summary>
	/// Sent to every peer as this enemy's id in the syncEnemyDie message.
	/// </summary>
	public int myID;
	/// <summary>
	/// During a match the enemy's NavMeshAgent heads here instead of toward the local player.
	/// </summary>
	public Vector3 enemyTarget;
}
