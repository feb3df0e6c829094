/*
 * Holds the player's lives, health, score and timed ghost and bull modes, and keeps the 3D HUD
 * text and health bar in step. Enemies deliver takeDamage and takeReward by message. Health
 * reaching zero calls recall, which respawns the player at LevelStart with a ghost period while
 * lives remain, and otherwise ends the game with a restart dialog or a survival summary. Ghost and
 * bull modes are mutually exclusive coroutines that swap mesh materials and blink near the end.
 * The player starts paused, so damage and rewards are ignored until gamePlay runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MDPlayer : MonoBehaviour {
	
	public bool unpauseOnAwake;
	public static MDPlayer Instance;
	public int lifes = 3;
	int basicHealth;
	public int health = 100;
	public int score = 0;
	public Transform healthBar3D;
	float baseBarScale;
	public TextMesh lifes3D;
	public TextMesh scores3D;
	public int ghostTime = 3;
	Transform recallPoint;
	bool pause = true;
	public GameObject soundDamage;
	bool dead = false;
	bool ghost = false;
	public bool bullMode = false;
	public Material ghostMaterial;
	Material basicMaterial;
	public Material bullMaterial;
	public Renderer[] meshes;
	int bullTime;
	MDcharacterController controller;
	public GameObject onFireFX;
	public Material[] skins;
	// temp animation engine
	public GameObject pawn;
	
	// Use this for initialization
	void Start () {
		Instance = this;
		foreach(Renderer mesh in meshes){
			// The MDdata skin index must be within skins.
			mesh.material = skins[MDdata.Instance.currentSkin];
		}
		controller = gameObject.GetComponent<MDcharacterController>();
		// Read after the skin is applied, so the material restored after ghost or bull mode is the
		// chosen skin.
		basicMaterial = meshes[0].material;
		basicHealth = health;
		baseBarScale = healthBar3D.transform.localScale.x;
		lifes3D.text = string.Empty + lifes;
		recallPoint = GameObject.Find("LevelStart").transform;
		transform.position = recallPoint.position;
		if(unpauseOnAwake){
			gamePlay();
		}
	}
	
	void takeReward(int rew){
		if(!pause && !dead){
			// A non-zero comboStep multiplies the reward, and bull mode doubles it: reward 1 at
			// step 3 in bull mode adds 6.
			if(MDeventManager.Instance.comboStep != 0){
				rew *= MDeventManager.Instance.comboStep;
			}
			if(!bullMode){
				score += rew;
			}else if(bullMode){
				score += rew*2;
			}
			scores3D.text = score + string.Empty;
			// Each threshold is checked on every reward, but its MDdata flag makes each
			// achievement fire once; one large reward can cross several thresholds at once.
			if(score >= 5000){
				if(!MDdata.Instance.ach06){
						MDdata.Instance.ach06 = true;
						GameCenterBinding.reportAchievement("5", 100.0f);
						MD3DHUDmanager.Instance.showMessage("Bronze Medal");
					}
				}
				if(score >= 10000){
					if(!MDdata.Instance.ach07){
						MDdata.Instance.ach07 = true;
						GameCenterBinding.reportAchievement("6", 100.0f);
						MD3DHUDmanager.Instance.showMessage("Silver Medal");
					}
				}
				if(score >= 25000){
					if(!MDdata.Instance.ach08){
						MDdata.Instance.ach08 = true;
						GameCenterBinding.reportAchievement("7", 100.0f);
						MD3DHUDmanager.Instance.showMessage("Golden Medal");
					}
				}
				if(score >= 50000){
					if(!MDdata.Instance.ach09){
						MDdata.Instance.ach09 = true;
						GameCenterBinding.reportAchievement("8", 100.0f);
						MD3DHUDmanager.Instance.showMessage("EXTERMINATO");
					}
				}
		}
	}
	
	public void takeDamage(MDdamageSender dmg){
		// Damage is ignored while paused, dead, in ghost mode or in bull mode.
		if(!pause && !dead && !ghost && !bullMode){
			soundDamage.audio.Play();
			health -= dmg.damage;
			if(health <= 0){
				health = 0;
				recall("normal");
			}
			// Update HUD
			healthBar3D.localScale = new Vector3(baseBarScale * ((float) health / basicHealth), 1, 1);
			MD3DHUDmanager.Instance.blinkPPcolor(Color.red, 5);
		}
	}
	
	public void recall(string type){
		// Reports a death on every recall, including forceRestart.
		MDeventManager.Instance.reportDeath();
		// forceRestart refills lives to 3 and health but keeps the score.
		if(type == "forceRestart"){
			lifes = 3;
			health = basicHealth;
			lifes3D.text = string.Empty + lifes;
			scores3D.text = string.Empty + score;
			// Update health bar
			healthBar3D.localScale = new Vector3(baseBarScale * ((float) health / basicHealth), 1, 1);
			StartCoroutine(ghostCountDown(ghostTime));
			transform.position = recallPoint.position;
			dead = false;
		}else{
			// With lives left, the player pays one life and respawns; with none, the event type
			// picks the dialog: "restartSurvive" with a summary for Survival, "restart" otherwise.
			if(lifes > 0){
				MDweaponsMaster.Instance.resetWeapons();
				lifes--;
				health = basicHealth;
				transform.position = recallPoint.position;
				lifes3D.text = string.Empty + lifes;
				
				// Update health bar
				healthBar3D.localScale = new Vector3(baseBarScale * ((float) health / basicHealth), 1, 1);
				
				StartCoroutine(ghostCountDown(ghostTime));
			}else if(lifes <= 0 && MDeventManager.Instance._eventType != eventType.Survival){
				gameOver();
				MD3DHUDmanager.Instance.showDialog("FaileD", "You are deaD!", "restart");
			}else if(lifes <= 0 && MDeventManager.Instance._eventType == eventType.Survival){
				gameOver();
				MDeventManager.Instance.stopComboSystem();
				MD3DHUDmanager.Instance.showDialog("FinisH", GALRARIX.MDpublicFunctions.getSummary(), "restartSurvive");
				GALRARIX.MDpublicFunctions.updateArenaLocks();  // report newly unlocked arenas
			}
		}
	}
	
	public void setGhostMode(int time){
		if(!bullMode){
			// Started by method name so that bullCountDown's StopCoroutine("ghostCountDown") can
			// end it.
			StartCoroutine("ghostCountDown", time);
		}
	}
	
	IEnumerator ghostCountDown(int t){
		StopCoroutine("bullCountDown");
		bullMode = false;
		ghost = true;
		foreach(Renderer tmpRenderer in meshes){
			tmpRenderer.material = ghostMaterial;
		}
		bool blink = false;
		bool matSwitch = false;
		// The loop runs t*2+1 steps of 0.5 s: t=3 gives 7 steps, or 3.5 s. Blinking starts when 6
		// half-steps remain, alternating materials for the last 3 s. With t below 3, that step
		// never comes and there is no blinking.
		for(int i = 0; i <= t*2; i++){
			if(t*2-i == 6)
				blink = true;
			if(blink){
				if(matSwitch == false){
					foreach(Renderer tmpRenderer in meshes){
						tmpRenderer.material = basicMaterial;
					}
					matSwitch = true;
				}else{
					foreach(Renderer tmpRenderer in meshes){
						tmpRenderer.material = ghostMaterial;
					}
					matSwitch = false;
				}
			}
			
			yield return new WaitForSeconds(0.5f);
		}
		ghost = false;
		foreach(Renderer tmpRenderer in meshes){
			tmpRenderer.material = basicMaterial;
		}
	}
	
	public void setBullMode(int time){
		if(!ghost){
			StartCoroutine("bullCountDown", time);
		}
	}
	
	IEnumerator bullCountDown(int t){
		// Ending ghost mode here keeps the two modes exclusive; the same holds in reverse in
		// ghostCountDown.
		StopCoroutine("ghostCountDown");
		ghost = false;
		bullMode = true;
		onFireFX.SendMessage("turnOn");
		foreach(Renderer tmpRenderer in meshes){
			tmpRenderer.material = bullMaterial;
		}
		bool blink = false;
		bool matSwitch = false;
		for(int i = 0; i <= t*2; i++){
			if(t*2-i == 6)
				blink = true;
			if(blink){
				Debug.Log("Blink active");
				if(matSwitch == false){
					foreach(Renderer tmpRenderer in meshes){
						tmpRenderer.material = basicMaterial;
					}
					matSwitch = true;
				}else{
					foreach(Renderer tmpRenderer in meshes){
						tmpRenderer.material = bullMaterial;
					}
					matSwitch = false;
				}
			}
			
			yield return new WaitForSeconds(0.5f);
		}
		bullMode = false;		
		onFireFX.SendMessage("turnOff");
		foreach(Renderer tmpRenderer in meshes){
			tmpRenderer.material = basicMaterial;
		}
	}
	
	public void restoreHealth(){
		health = basicHealth;
		// Update health bar
		healthBar3D.localScale = new Vector3(baseBarScale * ((float) health / basicHealth), 1, 1);
	}
	
	public void addLife(int lifesToAdd){
		lifes += lifesToAdd;
		lifes3D.text = string.Empty + lifes;
	}
	
	void gameOver(){
		// The dead flag makes the score report and the global pause happen once per game over.
		if(!dead){
			dead = true;
			// report score
			GALRARIX.MDpublicFunctions.reportScoreToGameCenter(Instance.score);
			MDdata.Instance.pause = true;
			pawn.animation.Play("idle");
			Debug.Log("Game Over");
		}
	}
	
	/// <summary>
	/// The pause flag and the character controller change together, so input and damage handling
	/// stop at the same time.
	/// </summary>
	public void gameStop(){
		pause = true;
		controller.off();
	}
	
	public void gamePlay(){
		pause = false;
		controller.on();
	}
	
}
