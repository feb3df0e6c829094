/*
 * Trigger zone that sends takeDamage to objects tagged Enemy or simpleEnemy, at most once per
 * damageFrequency physics steps. As a weapon, it only hurts while the character is firing. While
 * firing, it shows fxPawn and, if set, a beam effect whose length and capsule follow a raycast.
 * With weapon false it damages on contact regardless of firing. The beam sound starts when the
 * effect turns on and stops when firing ends or the zone is disabled.
 */
using System;
using UnityEngine;

[Serializable]
public class MDdamageZone : MonoBehaviour 
{
	public bool weapon = true;
	public int damage = 1;
	public bool beam = false;
	public int damageFrequency = 10;
	private int basicDamageFrequency;

    public AudioClip SFX;
	
	private bool canDamage = false;
	
	public MDcharacterController character;//wstrzykuje sie w inspektorze
	
	public Renderer fxPawn;
	public GameObject SPECIAL_A_beamFX;
	private CapsuleCollider myCollider;
	
	void Start () 
	{
		basicDamageFrequency = damageFrequency;
		
		// The collider must be a CapsuleCollider for the beam sizing below to work.
		myCollider = gameObject.collider as CapsuleCollider;
	}


	void FixedUpdate () 
	{
		// Cooldown: with damageFrequency 10, canDamage re-arms every 10th FixedUpdate, which is
		// 0.2 s at the default 0.02 s step. canDamage is only cleared by a hit.
		damageFrequency -= 1;
		if (damageFrequency <= 0)
		{
			canDamage = true;
			damageFrequency = basicDamageFrequency;
		}


		if (weapon)
		{
            if (character.isFiring)
            {//if mouseclicked/fired


                if (fxPawn != null)
                {
                    fxPawn.enabled = true;
                }


                if (SPECIAL_A_beamFX != null)
                {
                    // The sound starts only on the step where the beam turns on, so it starts once
                    // per burst.
                    if (SPECIAL_A_beamFX.active == false)
                    {
                        SPECIAL_A_beamFX.SetActiveRecursively(true);

                        MDsoundPlayer.Instance.playSound(SFX, -1, null, true, true, 1);
                    }

//sterowanie zasiegiem
                    RaycastHit hit;
                    // The mask 1 << 13 limits the ray to layer 13, up to 100 units.
                    if (Physics.Raycast(transform.position, transform.forward, out hit, 100, (1 << 13)))
                    {

                        Vector3 tempscale = SPECIAL_A_beamFX.transform.localScale;
                        // The beam's x scale is 0.3 times the hit distance, e.g. 20 units gives 6.
                        tempscale.x = hit.distance* 0.3f;

                        SPECIAL_A_beamFX.transform.localScale = tempscale;


 //dynamiczny rozmiar kapsuly serwujacej damage
                        myCollider.height = hit.distance * 1.1f;


                        // With height 1.1 times the distance (22 for a 20-unit hit), the centre is
                        // at z 11.
                        tempscale.x = 0;
                        tempscale.y = 0;
                        tempscale.z = myCollider.height * 0.5f;//dopasowuje pivot kapsuly jej stope, wiec trzeba ją przesunac 

                        myCollider.center = tempscale;

                    }

                }
            }
            else
            {
                if (fxPawn != null)
                {
                    fxPawn.enabled = false;
                }

                if (SPECIAL_A_beamFX != null)
                {
                    if (SPECIAL_A_beamFX.active == true)
                    {
                        SPECIAL_A_beamFX.SetActiveRecursively(false);

                        MDsoundPlayer.Instance.stopSound(SFX);
                    }
                }
            }
		}
	}
	
	void OnDisable()
	{
		if (fxPawn != null)
			{
				fxPawn.enabled = false;
			}
			
			if (SPECIAL_A_beamFX != null)
			{
				SPECIAL_A_beamFX.SetActiveRecursively(false);
			}

        // The sound is stopped even if it was never started.
        MDsoundPlayer.Instance.stopSound(SFX);
    }
	
	void OnTriggerStay(Collider other) 
	{
        // Clearing canDamage after the first hit means only one target takes damage per cooldown,
        // even with several inside.
        if ((other.gameObject.tag == "Enemy" && canDamage)||(other.gameObject.tag == "simpleEnemy" && canDamage))
		{
		if (weapon)
		{
			
							if (character.isFiring)
												{
		other.SendMessage("takeDamage", damage, SendMessageOptions.DontRequireReceiver);
		
		canDamage = false;
			}
		}
		else//shield
		{
			other.SendMessage("takeDamage", damage, SendMessageOptions.DontRequireReceiver);
		
		canDamage = false;
		}
		
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
        if ((other.gameObject.tag == "Enemy" && canDamage) || (other.gameObject.tag == "simpleEnemy" && canDamage))
		{
		if (weapon)
		{
						if (character.isFiring)
						{
		other.SendMessage("takeDamage", damage, SendMessageOptions.DontRequireReceiver);
		
		canDamage = false;
		}
		}
		else//shield
		{
			other.SendMessage("takeDamage", damage, SendMessageOptions.DontRequireReceiver);
		
		canDamage = false;
		}
		
		}
	}
}
