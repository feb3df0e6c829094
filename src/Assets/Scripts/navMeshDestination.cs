/*
 * Every 30 frames, sends its NavMeshAgent to a target: network.enemyTarget in multiplayer,
 * otherwise the object named "character".
 */
using UnityEngine;

/*
	navMeshDestination
*/

[System.Serializable]
public class navMeshDestination : MonoBehaviour 
{
	private NavMeshAgent agent;
	public GCNenemyComponent network;
	
	private Transform P1;
	
	private int cooldown = 30;

	void Start()
	{
		agent = gameObject.GetComponent<NavMeshAgent>();
		P1 = GameObject.Find("character").transform;
	}
	
	void Update()
	{
		// Counts frames, not time: at 60 fps the destination updates twice per second.
		cooldown --;
		if(cooldown <= 0)
		{
			cooldown = 30;
			
			if(MDdata.Instance.isMultiplayer)
			{
				agent.destination =  network.enemyTarget;
			}
			else
			{
				agent.destination = P1.position;
			}
		}
	}
}
