using UnityEngine;

/*
	navMeshDestination
*/

[System.Serializable]
public class navMeshDestination : MonoBehaviour 
{
	private NavMeshAgent nva;
	public GCNenemyComponent network;
	
	private Transform P1;
	
	private int cooldown = 30;

	void Start()
	{
		nva = gameObject.GetComponent<NavMeshAgent>();
		P1 = GameObject.Find("character").transform;
	}
	
	void Update()
	{
		cooldown --;
		if(cooldown <= 0)
		{
			cooldown = 30;
			
			if(MDdata.Instance.isMultiplayer)
			{
				nva.destination =  network.enemyTarget;
			}
			else
			{
				nva.destination = P1.position;
			}
		}
	}
}
