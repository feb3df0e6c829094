/*
 * Runs one level event from start to result. When autoStart is set, the intro dialog is shown;
 * once something sets initialized, Update finds the timer and kill-count text meshes, starts a
 * countdown for timed types or an elapsed clock for the others, collects the child spawners and
 * turns on the combo system. Each kill arrives through reportEnemy, which updates counters,
 * unlocks achievements, refreshes the HUD and calls checkConditions; the clock coroutine also
 * calls it when it ends. finishEvent reports the result once per attempt, and restartEvent clears
 * the counters and restarts the clock.
 */
using UnityEngine;
using System.Collections;
using GALRARIX;
public enum eventType {EnemiesCount, TimeEvent, Survival, TimeEnemiesCount, ScoreCount, TimeScoreCount};

[System.Serializable]
public class MDeventManager : MonoBehaviour {
	
	/// <summary>
	/// Set only when countDown finishes its loop; timed event types can end only once this is true.
	/// </summary>
	private bool timeIsUp;
	private bool eventSucces;
	
	public bool arena;
	/// <summary>
	/// Guards finishEvent so the result is shown once; only restartEvent clears it.
	/// </summary>
	public bool reported;
	/// <summary>
	/// One-shot trigger set from outside: the next Update performs setup and clears it again.
	/// </summary>
	public bool initialized;
	
	public bool autoStart;
	
	public static MDeventManager Instance;
	
	public eventType _eventType;
	
	public string eventName = "EvenT";
	public string eventDescription = "Kill them alL!";
	
	public int _switchID;
	public int _switchValue;
	
	public int deaths;
	public int enemiesKilled;
	public int plantsKilled;
	public int zombiesKilled;
	
	public int secondsToEnd = 60;
	public int enemiesToKill = 100;
	public int scoresToGain = 5000;
	
	private TextMesh timerDisplay;
	private TextMesh enemiesDisplay;
	
	/// <summary>
	/// Clock shown on timerDisplay, counting up for untimed types and down for timed ones.
	/// </summary>
	private int internalSeconds;
	private int internalMinutes;
	
	private MDenemySpawner[] spawners;
	
	private bool pause;
	
	private bool comboSystemActive;
	/// <summary>
	/// Seconds since the last kill; reaching 0.5 ends the current combo.
	/// </summary>
	private float comboCounter;
	public int comboStep;
	
	private TextMesh comboDisplay;
	private Transform comboDisplayTransform;
	private Vector3 basicComboDisplayScale;

	private bool shouldScaleComboDisplay = true;
	
	public Material goldTXT;
	public Material redTXT;
	
	public bool waves;
	public MDwaveBasket[] eventWaves;
	private int currentWave;
	// Use this for initialization
	void Start () {
		Instance = this;
		comboDisplayTransform = GameObject.Find("comboTXT").transform;
		comboDisplay = comboDisplayTransform.GetComponent<TextMesh>();
		basicComboDisplayScale = comboDisplayTransform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		if(autoStart){
			MD3DHUDmanager.Instance.showDialog(eventName, eventDescription, "event");
			autoStart = false;
		}
		if(initialized){
			timerDisplay = GameObject.Find("timer").GetComponent<TextMesh>();
			enemiesDisplay = GameObject.Find("enemiesD").GetComponent<TextMesh>();
			// Timed types count down from secondsToEnd; the others count up as an elapsed clock
			// with a very large bound.
			if(_eventType == eventType.TimeEnemiesCount || _eventType == eventType.TimeEvent || _eventType == eventType.TimeScoreCount){
				StartCoroutine(countDown(secondsToEnd, false));
			} else {
				StartCoroutine(countDown(999999, true));
			}
			spawners = transform.GetComponentsInChildren<MDenemySpawner>();
			initialized = false;
			comboSystemActive = true;
			// Activates the spawners of the first wave right away; later waves follow as kills
			// accumulate.
			if(eventWaves.Length > 0) updateWaves();
		}
		
		if(comboSystemActive){
			comboCounter += Time.deltaTime;
			if(comboCounter >= 0.5f){
				// Keeps only the remainder below 0.5, so 1.2 becomes 0.2, then the display turns
				// red, starts shrinking and the hit count returns to 0.
				while(comboCounter >= 0.5f){
					comboCounter-=0.5f;
				}
				comboDisplay.renderer.material = redTXT;
				shouldScaleComboDisplay = true;
				comboStep = 0;
				comboDisplay.text = "HIT: x" + comboStep;
			}
		}
		// Eases the scale each frame, shrinking after a combo ends and growing back while it
		// lasts.
		if(shouldScaleComboDisplay){
			comboDisplayTransform.localScale = Vector3.Lerp(comboDisplayTransform.localScale , Vector3.zero, Time.deltaTime * 1f);
		} else {
			comboDisplayTransform.localScale = Vector3.Lerp(comboDisplayTransform.localScale , basicComboDisplayScale, Time.deltaTime * 1f);
		}
		if(waves){
			// killsNeeded is compared with the total kill count, so wave thresholds are
			// cumulative, e.g. 10 then 25.
			if(!initialized && enemiesKilled >= eventWaves[currentWave].killsNeeded){
				currentWave++;
				// Past the last wave, waves is turned off so eventWaves is no longer indexed.
				if(currentWave >= eventWaves.Length){
					waves = false;
					return;
				}
				updateWaves();
			}
		}
	}
	
	/// <summary>
	/// Enables each spawner object of the current wave and sends it the startSpawning message.
	/// </summary>
	public void updateWaves(){
		MDwaveBasket wave = eventWaves[currentWave];
		foreach(GameObject spawner in wave.spawners){
			spawner.SetActiveRecursively(true);
			spawner.SendMessage("startSpawning");
		}
	}
	
	public void reportEnemy(enemyType type){
		enemiesKilled++;
		if(type == enemyType.Plant){
			plantsKilled++;
		}
		if(type == enemyType.Zombie){
			zombiesKilled++;
		}
		
		// Each achievement block runs once, because its MDdata flag is set before reporting and
		// unlocking a skin.
		if(plantsKilled >= 100 && !MDdata.Instance.ach01){
			MDdata.Instance.ach01 = true;
			GameCenterBinding.reportAchievement("0", 100f);
			MD3DHUDmanager.Instance.showMessage("Plant Killer");
			MDdata.Instance.setSkin(1, true);
		}
		if(plantsKilled >= 1000 && !MDdata.Instance.ach02){
			MDdata.Instance.ach02 = true;
			GameCenterBinding.reportAchievement("1", 100f);
			MD3DHUDmanager.Instance.showMessage("Plant Exterminator");
			MDdata.Instance.setSkin(3, true);
		}
		if(zombiesKilled >= 100 && !MDdata.Instance.ach03){
			MDdata.Instance.ach03 = true;
			GameCenterBinding.reportAchievement("2", 100f);
			MD3DHUDmanager.Instance.showMessage("Zombie Killer");
			MDdata.Instance.setSkin(2, true);
		}
		if(zombiesKilled >= 1000 && !MDdata.Instance.ach04){
			MDdata.Instance.ach04 = true;
			GameCenterBinding.reportAchievement("3", 100f);
			MD3DHUDmanager.Instance.showMessage("Zombie Exterminator");
			MDdata.Instance.setSkin(4, true);
		}
		
		// Kill-goal types show progress such as "37/100"; the others show the kill count alone.
		if(_eventType == eventType.TimeEnemiesCount || _eventType == eventType.EnemiesCount){
			enemiesDisplay.text = enemiesKilled + "/" + enemiesToKill;
		} else {
			enemiesDisplay.text = enemiesKilled + "";
		}
		// Each kill restarts the 0.5 second window; from the second hit in a row the display is
		// shown gold at 1.5 times its base scale.
		if(comboSystemActive){
			comboCounter = 0f;
			comboStep++;
			if(comboStep >= 2){
				comboDisplayTransform.localScale = basicComboDisplayScale * 1.5f;
				shouldScaleComboDisplay = false;
				comboDisplay.text = "HIT: x" + comboStep;
				comboDisplay.renderer.material = goldTXT;
			}
			if(comboStep >= 50 && !MDdata.Instance.ach05){
				MDdata.Instance.ach05 = true;
				GameCenterBinding.reportAchievement("4", 100f);
				MD3DHUDmanager.Instance.showMessage("Mega Combo");
			}
		}
		
		checkConditions();
	}
	
	public void reportDeath(){
		deaths++;
	}
	/// <summary>
	/// mode true counts up; mode false counts down, e.g. 90 seconds shows 1:30, wraps 1:0 to 0:59,
	/// then stops wrapping once minutes reach 0 and ends after showing 0:0.
	/// </summary>
	IEnumerator countDown(int sec, bool mode){
		timeIsUp = false;
		if(mode){
			for(int i=0; i<=sec; i++){
				// Waits in fixed-update steps while paused, so paused time is not counted.
				while(pause){
					yield return new WaitForFixedUpdate();
				}
				// Seconds are not zero-padded, so five seconds shows as "1:5".
				timerDisplay.text = internalMinutes + ":" + internalSeconds;
				yield return new WaitForSeconds(1);
				internalSeconds++;
				if(internalSeconds==60){
					internalSeconds=0;
					internalMinutes++;
				}
			}
		} else {
			internalMinutes = sec/60;
			internalSeconds = sec%60;
			bool lastMinute = false;
			for(int i=0; i<=sec; i++){
				while(pause){
					yield return new WaitForFixedUpdate();
				}
				timerDisplay.text = internalMinutes + ":" + internalSeconds;
				if(internalMinutes == 0){
					lastMinute = true;
				}
				yield return new WaitForSeconds(1);
				internalSeconds--;
				if(internalSeconds<0 && !lastMinute){
					internalSeconds=59;
					internalMinutes--;
				}
			}
		}
		
		timeIsUp = true;
		checkConditions();
	}
	
	/// <summary>
	/// Timed types decide only when time is up: TimeEvent always succeeds, the other two succeed
	/// only if their target is met, and otherwise finishEvent reports failure; ScoreCount and
	/// EnemiesCount finish as soon as their target is reached.
	/// </summary>
	private void checkConditions(){
		if(_eventType == eventType.TimeEnemiesCount || _eventType == eventType.TimeEvent  || _eventType == eventType.TimeScoreCount){
			if(timeIsUp){
				if(_eventType == eventType.TimeEnemiesCount){
					if(enemiesKilled >= enemiesToKill){
						eventSucces = true;
					}
					finishEvent();
				} else if(_eventType == eventType.TimeEvent){
					eventSucces = true;
					finishEvent();
				} else if(_eventType == eventType.TimeScoreCount){
					if(MDPlayer.Instance.score >= scoresToGain){
						eventSucces = true;
					}
					finishEvent();
				}
			}
		} else if(_eventType == eventType.ScoreCount){
			if(MDPlayer.Instance.score >= scoresToGain){
				eventSucces = true;
				finishEvent();
			}
		}else if(_eventType == eventType.EnemiesCount){
			if(enemiesKilled >= enemiesToKill){
				eventSucces = true;
				finishEvent();
			}
		}
	}
	
	private void finishEvent(){
		print ("Event finished!");
		if(!reported){
			if(eventSucces){
				// Writes _switchValue into the action switch _switchID and runs its action.
				MDactionManager.Instance.switches[_switchID].switchValue = _switchValue;
				MDactionManager.Instance.updateAction(_switchID);
				// Outside an arena the success dialog is shown and this object is deactivated; in
				// an arena it stays active and uses the "succes" dialog.
				if(!arena){
					MD3DHUDmanager.Instance.showDialog("SucceSS", MDpublicFunctions.getSummary()
						, "dialog");
					gameObject.SetActiveRecursively(false);
				} else {
					MD3DHUDmanager.Instance.showDialog("SucceSS", MDpublicFunctions.getSummary()
						, "succes");
				}
			} else {
				MD3DHUDmanager.Instance.showDialog("FaileD", "Try again?"
					, "restart");
			}
			// Ends the attempt: blocks further reports, stops the combo and submits the score.
			reported = true;
			comboSystemActive = false;
			MDpublicFunctions.reportScoreToGameCenter(MDPlayer.Instance.score);
		}
	}
	
	
	/// <summary>
	/// Resets kills, deaths, score and the player; plantsKilled and zombiesKilled are kept, so
	/// achievement totals carry over between attempts.
	/// </summary>
	public void restartEvent(){
		enemiesKilled = 0;
		deaths = 0;
		reported = false;
		comboSystemActive = true;
		pause = false;
		
		if(_eventType == eventType.TimeEnemiesCount || _eventType == eventType.EnemiesCount){
			enemiesDisplay.text = enemiesKilled + "/" + enemiesToKill;
		} else {
			enemiesDisplay.text = enemiesKilled + "";
		}
		
		MDPlayer.Instance.score = 0;
		MDPlayer.Instance.recall("forceRestart");
		foreach(MDenemySpawner spawner in spawners){
			spawner.resetEnemyPosition();
		}
		if(_eventType == eventType.TimeEnemiesCount || _eventType == eventType.TimeEvent || _eventType == eventType.TimeScoreCount){
			// Stops the running countdown before starting a fresh one from secondsToEnd.
			StopAllCoroutines();
			timeIsUp = false;
			StartCoroutine(countDown(secondsToEnd, false));
		}
	}
	
	public void stopComboSystem(){
		comboSystemActive = false;
	}
	
	private void gameStop(){
		pause = true;
	}
	
	private void gamePlay(){
		pause = false;
	}
}
