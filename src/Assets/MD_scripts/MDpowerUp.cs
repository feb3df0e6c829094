/*
 * A pickup that applies the effect chosen by _powerUpType when a "Player"-tagged collider enters
 * it, then shrinks and destroys itself. It also expires after lifeTime half-second ticks. It stays
 * frozen while paused: it reads MDdata.pause on Start and OnEnable, and gameStop and gamePlay
 * broadcasts switch it later.
 */
using UnityEngine;
using System.Collections;

public enum powerUpType {healthRestore, weaponSet, bullMode, ghostMode, addLife, ghostArmor, timeWarp};

[System.Serializable]
public class MDpowerUp : MonoBehaviour {

	bool pause = false;

	public powerUpType _powerUpType = powerUpType.healthRestore;
	
	public int weaponID = 0;
	
	public int bullTime = 10;
	public int ghostTime = 10;
	public int lifesToAdd = 0;
	/// <summary>
	/// Counted in half-second ticks, so 500 means 250 seconds of unpaused time.
	/// </summary>
	public int lifeTime = 500;

	//time warp mode
	public float timeRate = 0.5f;
	public int timeTime = 10;


	
	float counter = 0.0f;
	
	Transform myTransform;
	
	public ParticleSystem dieFX;
	public AudioClip SFXpickUp;

	//-------------------------------------
	void Start() 
	{
		if (MDdata.Instance.pause)
		{
			pause = true;
		}

		myTransform = gameObject.transform;
	}
	
	//-------------------------------
	void OnEnable() 
	{
		if (MDdata.Instance.pause)
		{
			pause = true;
		}
	}

	
	//---------------
	void Update () 
	{
		if (!pause)
		{
			counter += Time.deltaTime;
			
			// The inner loop uses up every whole half second, so a 1.2 second frame ticks twice
			// and leaves 0.2 in counter.
			if (counter >= 0.5f)
			{
				while (counter >= 0.5f)
				{
					counter -= 0.5f;
					
					lifeTime--;
					
					// This is an equality test, so kill starts once at zero; later ticks go
					// negative without starting it again.
					if (lifeTime == 0)
					{
						StartCoroutine(kill());
					}
				}
			}
		}
	}
	
	//----------------------------------------------------------------------------
	void OnTriggerEnter(Collider other) 
	{
		if (!pause)
		{
			if (other.gameObject.tag == "Player")
			{
				MDsoundPlayer.Instance.playSound(SFXpickUp, -1, null, false, false, 1.0f);
				
				// ghostArmor has no branch here, so that type only plays the sound and the pickup
				// effect.
				if (_powerUpType == powerUpType.healthRestore)
				{
					MDPlayer.Instance.restoreHealth();
				}
				else if (_powerUpType == powerUpType.weaponSet)
				{
					MDweaponsMaster.Instance.setWeapon(weaponID);
				}
				else if (_powerUpType == powerUpType.addLife)
				{
					MDPlayer.Instance.addLife(lifesToAdd);
				}
				else if (_powerUpType == powerUpType.bullMode)
				{
					MDPlayer.Instance.setBullMode(bullTime);
				}
				else if (_powerUpType == powerUpType.ghostMode)
				{
					MDPlayer.Instance.setGhostMode(ghostTime);
				}
				else if (_powerUpType == powerUpType.timeWarp)
				{
					MDpauseShout.Instance.setEnemiesTimeRate(timeRate, timeTime);
				}
				
				dieFX.Emit(220);
				// Disabling the collider blocks a second pickup while the object shrinks.
				collider.enabled = false;
				
				StartCoroutine(kill());			
			}
		}
		
	}//end OnTriggerEnter

	//----------------------------------------------------------------
	IEnumerator kill() 
	{
		// Shrinks by 0.02 per physics step and tests only the x axis; from scale 1 this takes 50
		// steps.
		while (myTransform.localScale.x > 0.0f)
		{
			myTransform.localScale -= new Vector3(0.02f, 0.02f, 0.02f);
			yield return new WaitForFixedUpdate();
		}
		
		Destroy(this.gameObject);
	}//end kill
	
	//------------------------------------
	void gameStop() 
	{
		pause = true;
	}//end gameStop
	
	//----------------------------------
	void gamePlay() 
	{
		pause = false;
	}//end gamePlay



}//end MDpowerUp
