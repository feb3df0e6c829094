/*
 * Fires projectiles from every shootSpawn point at a fixed interval while the character is firing
 * and not jumping. The weapon first instantiates bullets into a pool of bulletsCount slots. Once
 * every slot holds a bullet, it recycles them in ring order through turnOn. TimeDepend weapons
 * count down secondsToDeactivate, and AmmoDepend weapons spend one unit per bullet. Both shrink
 * cooldownBar and return to weapon 0 through MDweaponsMaster when they run out. OnDisable destroys
 * the pooled bullets and stops the countdown.
 */
using UnityEngine;
using System.Collections;

/*
	MDweapon
*/
[System.Serializable]
public class MDweapon : MonoBehaviour {
	
	public string weaponName = "Weapon Name";
	public weaponType _weaponType;
	public bool granade;
	public bool beam;
	public bool holder;
	private int currentAmmo;
	public int secondsToDeactivate = 30;
	public int ammoToEnd = 100;
	public float shootFrequency = 10.0f;
	public int bulletsCount = 10;
	public float soundPitch = 1.0f;
	
	public MDcharacterController character;
	public Transform[] shootSpawn;
	private float basicShootFrequency;
	
	public GameObject ammoObject;
	public ParticleSystem muzzleFlash;
	
	private GameObject[] currentBullets;
	private Transform[] currentBulletsTransforms;
	private MDbullet[] currentBulletsBehavior;
	private MDnapalm[] currentNapalmBehavior;
	private bool reusageCoroutine;
	private int currentBullet;
	
	private bool pause;
	
	public Transform cooldownBar;
	public AudioClip SFX;

	
	void Start()
	{
		// Saved so that Update can tell when shootFrequency has been lowered below its starting
		// value.
		basicShootFrequency = shootFrequency;  
		
		//init bullets
		currentBullets = new GameObject[bulletsCount];
		currentBulletsTransforms = new Transform[bulletsCount];
		currentBulletsBehavior = new MDbullet[bulletsCount];
		currentNapalmBehavior = new MDnapalm[bulletsCount];
		
		// Needs an object named "cooldownBar" to exist in the scene when Start runs.
		cooldownBar = GameObject.Find("cooldownBar").transform;
	}
	
	/// <summary>
	/// Accumulates elapsed seconds, and one shot is spent per shootFrequency. With shootFrequency
	/// 0.2 and a 0.5 s frame, the loop below fires twice and keeps 0.1.
	/// </summary>
	private float counter = 0;
	
	void OnEnable()
	{
		if(_weaponType == weaponType.TimeDepend)
		{
			StartCoroutine(countToEnd(secondsToDeactivate));
			
			if(MD3DHUDmanager.Instance != null)
			{
				MD3DHUDmanager.Instance.resetCooldownBar();
			}
			GALRARIX.MDpublicFunctions.showCooldownBar();
		}
		else if(_weaponType == weaponType.AmmoDepend)
		{
			currentAmmo = ammoToEnd;
			
			//fill in weapon bar
			if(MD3DHUDmanager.Instance != null)
			{
				MD3DHUDmanager.Instance.resetCooldownBar();
			}
			GALRARIX.MDpublicFunctions.showCooldownBar();
		}
	}
	
	void OnDisable()
	{
		if(currentBullets != null)
		{
			foreach(GameObject bullet in currentBullets)
			{
				Destroy(bullet);
			}
		}
		
		reusageCoroutine = false;
		
		StopAllCoroutines();
		
		GALRARIX.MDpublicFunctions.hideCooldownBar();
	}
	
	void Update()
	{
		counter += Time.deltaTime;
		if(counter >= shootFrequency)
		{
			while(counter >= shootFrequency)
			{
				counter -= shootFrequency;
				
				if(!holder)
				{
					if(character.isFiring && !character.isJumping)
					{
						if(!beam)
						{
							muzzleFlash.emissionRate = 20;
						}
						
						MDsoundPlayer.Instance.playSound(SFX, -1, null, false, false, soundPitch);
						
						//clone bullets
						if(reusageCoroutine == false)
						{
							// Fill phase: each spawn point takes the first empty slot. With
							// bulletsCount 10 and 2 spawn points, five shots fill the pool. On the
							// sixth shot the scan finds no empty slot and sets reusageCoroutine,
							// so that same shot goes through the reuse block below.
							foreach(Transform shooter in shootSpawn)
							{
								for(int i = 0; i <= bulletsCount - 1; i ++)
								{
									if(currentBullets[i] == null)
									{
										//instantiate
										Vector3 spawnPosition = shooter.position;
										if(granade)
										{
											spawnPosition.y = 0.3f;
										}
										
										GameObject bullet = Instantiate(ammoObject, spawnPosition, shooter.rotation) as GameObject;
										bullet.transform.parent = transform;
										
										//cache objects
										currentBullets[i] = bullet;
										currentBulletsTransforms[i] = bullet.transform;
										if(!granade)
										{
											currentBulletsBehavior[i] = bullet.GetComponent<MDbullet>();
										}
										else
										{
											// For grenades the index holds the MDnapalm found on
											// the child "napalmPawn" instead of an MDbullet. This
											// keeps all four arrays aligned per slot.
											currentNapalmBehavior[i] = bullet.transform.FindChild("napalmPawn").GetComponent<MDnapalm>();
										}
										
										//update ammo if neccessary
										if(_weaponType == weaponType.AmmoDepend)
										{
											updateAmmo();
										}
										
										break;
									}
									else if(i == bulletsCount - 1)
									{
										reusageCoroutine = true;
									}
								}
							}
						}
						
						//reuse bullets
						if(reusageCoroutine)
						{
							// Reuse phase: each spawn point takes the next slot of the ring, and
							// currentBullet wraps to 0 at bulletsCount.
							foreach(Transform shooter in shootSpawn)
							{
								//reset cached objects
								if(!granade)
								{
									currentBulletsBehavior[currentBullet].turnOn();
									currentBulletsTransforms[currentBullet].position = shooter.position;
									currentBulletsTransforms[currentBullet].rotation = shooter.rotation;
								}
								else
								{
									currentNapalmBehavior[currentBullet].turnOn();
									
									Vector3 spawnPosition = shooter.position;
									spawnPosition.y = 0.3f;
									currentBulletsTransforms[currentBullet].position = spawnPosition;
									currentBulletsTransforms[currentBullet].rotation = shooter.rotation;
								}
								
								currentBullet ++;
								if(currentBullet >= bulletsCount)
								{
									currentBullet = 0;
								}
								
								//update ammo if neccessary
								if(_weaponType == weaponType.AmmoDepend)
								{
									updateAmmo();
								}
							}
						}
						// The flash is only cut here when shootFrequency sits at least 5 below its
						// starting value, for example a base of 10 against a current 5.
						if(shootFrequency <= basicShootFrequency - 5)
						{
							muzzleFlash.emissionRate = 0;
						}
					}
					else
					{
						muzzleFlash.emissionRate = 0;
					}
				}
				else
				{
					muzzleFlash.emissionRate = 0;
				}
			}
		}
	}
		
	//countdown to deactivation for time dependend weapons
	IEnumerator countToEnd(int sec)
	{
		Vector3 baseBarScale = cooldownBar.localScale;
		baseBarScale.x = 1.0f;
		float percentStep = 1.0f / sec;
		
		for(int i = 0; i <= sec * 4; i ++)
		{
			while(pause)
			{
				yield return new WaitForFixedUpdate();
			}
			
			
			baseBarScale.x -= percentStep * 0.25f;
			cooldownBar.localScale = baseBarScale;
			
			yield return new WaitForSeconds(0.25f);
		}
		
		GALRARIX.MDpublicFunctions.hideCooldownBar();
		
		//equip basic weapon
		MDweaponsMaster.Instance.setWeapon(0);
	}
	
	/// <summary>
	/// Each bullet removes 1/ammoToEnd of the bar width, so an ammoToEnd of 100 removes 0.01 per
	/// bullet. The weapon switch happens only when the count lands on exactly 0.
	/// </summary>
	private void updateAmmo()
	{
		currentAmmo -= 1;
		
		Vector3 newBarScale = cooldownBar.localScale;
		
		newBarScale.x -= (1.0f/ammoToEnd);
		
		cooldownBar.localScale = newBarScale;
		
		//deactivate weapon
		if(currentAmmo == 0)
		{
			GALRARIX.MDpublicFunctions.hideCooldownBar();
			
			//equip basic weapon
			MDweaponsMaster.Instance.setWeapon(0);
		}
	}
	
	/// <summary>
	/// pause only holds countToEnd; Update keeps firing while it is set.
	/// </summary>
	void gameStop()
	{
		pause = true;
	}
	void gamePlay()
	{
		pause = false;
		
		if(_weaponType == weaponType.TimeDepend || _weaponType == weaponType.AmmoDepend)
		{
			GALRARIX.MDpublicFunctions.showCooldownBar();
		}
	}
}
