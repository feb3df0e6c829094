/*
 * Respawns one enemy per spawner. After startSpawning, FixedUpdate counts down while the spawner
 * is not visible and the enemy needs spawning, then Spawn creates the enemy or reuses the existing
 * one and revives it. gameStop and gamePlay freeze and resume the countdown.
 */
using UnityEngine;

[System.Serializable]

public class MDenemySpawner : MonoBehaviour {
	public GameObject enemy;
	/// <summary>
	/// Counted in FixedUpdate ticks; Start copies it into baseDelay and zeroes it, so the first
	/// spawn happens on the first eligible tick.
	/// </summary>
	public int spawnDelay = 10;
	private int baseDelay;
	private GameObject currentEnemy;
	private bool spawning;
	private bool shouldSpawn=true;
	private bool activated;
	
	private MDAIhandler AIhandler;
	private NavMeshAgent AIagent;
	private navMeshDestination AIdestination;
	
	private bool pause;
	
	void Start(){
		baseDelay=spawnDelay;
		spawnDelay=0;
	}

	void FixedUpdate(){
		if(!pause){
			if(spawning){
				if(currentEnemy!=null){
					// An enemy sitting at exactly y = -10 is treated as gone and queues a respawn.
					if(currentEnemy.transform.position.y==-10)
						shouldSpawn=true;
				}
				if(shouldSpawn){
					// With baseDelay 10, the counter is 10 after a spawn, and once shouldSpawn is
					// set again it reaches 0 on the tenth tick.
					spawnDelay-=1;
					if(spawnDelay<0) spawnDelay=0;
					if(spawnDelay==0)
					{
						Spawn();
						spawnDelay=baseDelay;
					}
				}
			}
		}
	}
	
	void Spawn(){
		
		// The first spawn creates the enemy as a child and caches its components; if the game is
		// already paused, the new enemy is told to stop.
		if(currentEnemy==null){
			currentEnemy = Instantiate(enemy,transform.position,transform.rotation) as GameObject;
			currentEnemy.transform.parent = gameObject.transform;
			AIagent=currentEnemy.GetComponent<NavMeshAgent>();
			AIdestination=currentEnemy.GetComponent<navMeshDestination>();
			AIhandler=currentEnemy.GetComponent<MDAIhandler>();
			if(MDdata.Instance.pause){
				currentEnemy.SendMessage("gameStop");
			}
		}
		else{
			// Reuse moves the enemy back and re-enables its components, fetching any reference not
			// yet cached.
			currentEnemy.transform.position=transform.position;
			if(AIagent != null)
			AIagent.enabled=true;
			else{
				AIagent=currentEnemy.GetComponent<NavMeshAgent>();
				AIagent.enabled=true;
			}
			if(AIdestination!=null)
				AIdestination.enabled=true;
			else{
				AIdestination=currentEnemy.GetComponent<navMeshDestination>();
				AIdestination.enabled=true;
			}
			if(AIhandler!=null)
				AIhandler.enabled=true;
			else{
				AIhandler=currentEnemy.GetComponent<MDAIhandler>();
				AIhandler.enabled=true;
			}
		}
		
		
		
		currentEnemy.SendMessage("revive");
		// The countdown halts until the enemy is seen at y = -10 again.
		shouldSpawn=false;
	}
	
	
	public void startSpawning(){
		spawning=true;
		activated=true;
	}
	
	/// <summary>
	/// After activation, spawning pauses while this object's renderer is visible to a camera and
	/// resumes once it is not.
	/// </summary>
	public void OnBecameVisible(){
		if(activated)
			spawning=false;
	}
	
	public void OnBecameInvisible(){
		if(activated)
			spawning=true;
	}
	
	/// <summary>
	/// Only places the enemy; it neither revives it nor re-enables its components.
	/// </summary>
	public void resetEnemyPosition(){
		if(currentEnemy==null){
			currentEnemy = Instantiate(enemy,transform.position,transform.rotation) as GameObject;
			currentEnemy.transform.parent = gameObject.transform;
		}
		else{
			currentEnemy.transform.position=transform.position;
		}
	}
	
	public void gameStop(){
		pause=true;
	}
	
	public void gamePlay(){
		pause=false;
	}
	
	void OnDrawGizmos() {
	}
}
