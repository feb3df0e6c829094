/*
 * Moves a projectile forward in fixed 0.07-second ticks and sends its pawn to an off-screen point
 * when its tick budget runs out or it touches something tagged Enemy or Obstacle. turnOn rearms it
 * and returns the pawn to its parent's origin. gameStop and gamePlay freeze and resume the
 * ticking.
 */
using System;
using UnityEngine;

[Serializable]
public class MDbullet : MonoBehaviour
{
	public Transform pawn;//ustawic w inspektorze
	private Vector3 offPawnPos;
		
	public float speed = 0.5f;
	public int damage = 1;
	
	private Transform myTransform;
		
	public int lifeTime = 10;
	private int basicLifeTime;
		
	private float timeCounter = 0;
	private bool paused = false;
	
	private bool canDamage = true;
	
	void Start () 
	{
		myTransform = gameObject.transform;		
		
		basicLifeTime = lifeTime;
		
		offPawnPos = new Vector3(0,-10,0);
	}
	

    /// <summary>
    /// Na sztywno podstawione wartości ratio/frequency
    /// </summary>
	void Update () 
	{
		if (!paused)
		{
		timeCounter += Time.deltaTime;
			if (timeCounter >= 0.07f) 
			{	
				// The loop drains every whole 0.07 s from the accumulator but the bullet still
				// advances only one tick. For example, a counter of 0.16 drops to 0.02, and the
				// bullet moves a single step of speed.
				while (timeCounter >= 0.07f)
				{
					timeCounter-= 0.07f;				
				}
		
				// lifeTime counts ticks, so the default of 10 lasts about 0.7 s.
				lifeTime -= 1;
				if (lifeTime <= 0)
				{
				// kill only moves the pawn away and disables damage; Update keeps ticking and
				// translating until turnOn resets lifeTime.
				kill();
				}
					
				myTransform.Translate(0, 0, speed);
					
			}
		}
	}
	
	private void kill()
	{
		canDamage = false;
		pawn.position = offPawnPos;
	}
	
	
	public void turnOn()//czyli wystrzel
	{
		canDamage = true;
		// basicLifeTime is captured in Start, so turnOn must come after Start to restore the
		// inspector value.
		lifeTime = basicLifeTime;
	
		pawn.localPosition = new Vector3(0,0,0);
	}
	
	private void OnTriggerEnter(Collider other) 
	{
		if (canDamage)
		{
			if (other.gameObject.tag == "Enemy")
			{
				other.SendMessage("takeDamage", damage, SendMessageOptions.DontRequireReceiver);
				kill();
			}
			else if (other.gameObject.tag == "Obstacle")
			{
				kill();
			}
		}
	}
	
	private void OnTriggerStay(Collider other) 
	{
		// Enter and Stay run the same checks, and kill clears canDamage, so a bullet deals damage
		// at most once per turnOn.
		if (canDamage)//ponieważ ONtrigger stay zbiera "prześwietlajace" triggery
		{
			if (other.gameObject.tag == "Enemy")
			{
				other.SendMessage("takeDamage", damage, SendMessageOptions.DontRequireReceiver);
				kill();
			}
			else if (other.gameObject.tag == "Obstacle")
			{
				kill();
			}
		}
	}
	
	private void gameStop()
	{
		paused = true;
	}
	
	private void gamePlay()
	{
		paused = false;
	}
}
