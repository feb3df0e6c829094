/*
 * Controls one pooled enemy. Start scales speed and damage by the MDdata difficulty, caches its
 * NavMeshAgent, destination component and collider, and starts idle at a random offset. Death
 * comes from takeDamage reaching zero or from touching a "playerDamageTrigger", which also hurts
 * the player. Both paths broadcast the death to peers by network id, disable the collider and run
 * kill. kill pays the reward, may spawn a drop, fires a death projectile, plays die, then parks
 * the enemy and disables this component. gameStop and gamePlay are pause hooks, and amIDead keeps
 * navigation off until revive.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MDAIhandler : MonoBehaviour {
	public enemyType _enemyType;
	public int damage = 10;
	public int reward = 1;
	GameObject player;
	private int baseHP;
	public int hitPoints = 1;
	public int dropPercent = 0;
	public GameObject[] drops;
	public GameObject deathProjectile;
	public float speed = 0.5f;
	private bool pause = false;
	NavMeshAgent AIagent;
	navMeshDestination AIdestination;
	public GameObject enemyPawn;
	bool reportedDeath = false;
	Collider myCollider;
	public GCNenemyComponent network = null;
	bool isClient;
	bool amIDead;
	float baseSpeed;
	void Start () {
		if(MDdata.Instance.difficulty == "easy"){
			// Easy is 20% slower and weaker, hard 20% faster and stronger; the int cast truncates,
			// so damage 10 becomes 8 or 12, and damage 4 on easy becomes 3.
			speed -= speed * 0.2f;
			damage = (int) (damage - damage * 0.2f);
		}else if(MDdata.Instance.difficulty == "hard"){
			speed += speed * 0.2f;
			damage = (int) (damage + damage * 0.2f);
		}
		// kill restores hitPoints from this value, so a reused enemy starts at full health.
		baseHP = hitPoints;
		baseSpeed = speed;
		// Found by object name; kill sends the reward to it.
		player = GameObject.Find("pawn");
		// Caps the chance at 100, so every roll in kill succeeds.
		if(dropPercent >= 100){ dropPercent = 100; }
		if(deathProjectile != null){
			// Unparenting keeps the projectile from following the enemy when kill moves it to its
			// parking spot.
			deathProjectile.transform.parent = null;
		}
		AIagent = gameObject.GetComponent<NavMeshAgent>();
		AIagent.speed = speed;
		AIdestination = gameObject.GetComponent<navMeshDestination>();
		myCollider = gameObject.collider;
		// pick random starting point to desyncronize
		enemyPawn.animation["idle"].speed = 2.0f;
		// Random.Range(1,10) on ints gives 1 to 9, so idle starts 0.1 to 0.9 s into the clip.
		enemyPawn.animation["idle"].time = Random.Range(1,10) * 0.1f;
		enemyPawn.animation["die"].speed = 2.0f;
		enemyPawn.animation.Play("idle");
		if(MDdata.Instance.pause){
			pause = true;
		}
	}
	
	void OnEnable(){
		// A re-enabled pooled enemy drops any coroutine left over from its last life.
		StopAllCoroutines();
		enemyPawn.animation.Play("idle");
		if(MDdata.Instance.pause){
			pause = true;
		}
	}
	
	void takeDamage(int dmg){
		hitPoints -= dmg;
		// reportedDeath stops further hits from reporting the death again before kill resets it.
		if(hitPoints <= 0 && !reportedDeath){
			GameCenterMultiplayerBinding.sendRawMessageToAllPeers("GCNenemiesListener", "syncEnemyDie", GCN.GCNpublicFunctions.intToBytes(network.myID), true);
			myCollider.enabled = false;
			prepareToKill();
			reportedDeath = true;
			amIDead = true;
		}
	}
	
	void OnTriggerEnter (Collider other){
		// Contact with the player's trigger both sends this enemy's damage and facing to the
		// player and kills this enemy.
		if(other.gameObject.tag == "playerDamageTrigger"){
			MDdamageSender damageSender = new MDdamageSender();
			damageSender.senderForward = transform.forward;
			damageSender.damage = damage;
			other.SendMessage("takeDamage", damageSender);
			if(!reportedDeath){
				GameCenterMultiplayerBinding.sendRawMessageToAllPeers("GCNenemiesListener", "syncEnemyDie", GCN.GCNpublicFunctions.intToBytes(network.myID), true);
				myCollider.enabled = false;
				prepareToKill();
				reportedDeath = true;
				amIDead = true;
			}
		}
	}
	
	void prepareToKill(){
		StartCoroutine(kill());
	}
	IEnumerator kill(){
		hitPoints = baseHP;
		player.SendMessage("takeReward", reward);
		// Only a non-client rolls for drops. A roll of 0 to 99 compared with dropPercent means 30
		// gives a 30% chance. The drop is parented to the collider's parent.
		if(dropPercent != 0 && !isClient){
			int lottery = Random.Range(0, 100);
			if(lottery < dropPercent){
				lottery = Random.Range(0, drops.Length);
				GameObject tmpPowerUp = Instantiate(drops[lottery], transform.position, Quaternion.identity) as GameObject;
				tmpPowerUp.transform.parent = myCollider.transform.parent;				
			}
		}
		// Reuses its own death projectile when one is assigned; otherwise it asks
		// MDprojectileManager for one by enemy type.
		if(deathProjectile != null){
			deathProjectile.SetActiveRecursively(true);
			deathProjectile.SendMessage("resetProjectile", SendMessageOptions.DontRequireReceiver);
			deathProjectile.transform.position = gameObject.transform.position;
		}else{
			MDprojectileManager.Instance.spawnProjectile(transform.position, _enemyType);
		}
		if(MDeventManager.Instance != null){
			MDeventManager.Instance.reportEnemy(_enemyType);
		}
		AIdestination.enabled = false;
		AIagent.enabled = false;
		enemyPawn.animation.Play("die");
		// Die plays at speed 2, so half the clip length is when the clip ends.
		yield return new WaitForSeconds(enemyPawn.animation["die"].length * 0.5f);
		enemyPawn.animation.Play("idle");
		// Parks the enemy out of view and re-arms it for reuse; amIDead stays true until revive
		// clears it.
		transform.position = new Vector3(0,-10,0);
		reportedDeath = false;
		myCollider.enabled = true;
		enabled = false;
	}
	
	/// <summary>
	/// Fetches the components if they are not cached yet, so a pause that arrives before Start
	/// still stops navigation.
	/// </summary>
	void gameStop(){
		pause = true;
		if(AIdestination != null){
			AIdestination.enabled = false;
		}else{
			AIdestination = gameObject.GetComponent<navMeshDestination>();
			AIdestination.enabled = false;
		}
		if(AIagent != null){
			AIagent.enabled = false;
		}else{
			AIagent = gameObject.GetComponent<NavMeshAgent>();
			AIagent.enabled = false;
		}
		enemyPawn.animation.Stop();
	}
	void gamePlay(){
		pause = false;
		// A dead enemy stays without navigation when the game resumes.
		if(!amIDead){
			if(AIdestination != null){
				AIdestination.enabled = true;
			}
			if(AIagent != null){
				AIagent.enabled = true;
			}
		}
		enemyPawn.animation.Play();
	}
	
	public void revive(){
		amIDead = false;
	}	
	
	/// <summary>
	/// Client copies neither navigate nor roll for drops.
	/// </summary>
	public void clientSetup(){
		AIdestination.enabled = false;
		AIagent.enabled = false;
		isClient = true;
	}
	
	/// <summary>
	/// Scales from baseSpeed rather than the current speed, so repeated calls don't compound;
	/// baseSpeed 0.6 at rate 0.5 gives 0.3. The animation speed of rate*2 matches Start's 2.0 at
	/// rate 1.
	/// </summary>
	public void enemyChangeRate(float rate){
		AIagent.speed = baseSpeed * rate;
		enemyPawn.animation["idle"].speed = rate * 2;
		enemyPawn.animation["die"].speed = rate * 2;
	}
	
}
