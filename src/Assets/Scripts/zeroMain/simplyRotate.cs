/*
 * Rotates the object by fixed per-tick angles. One tick passes per
 * MDapplication.Instance.appRefreshRate seconds, so the spin speed does not depend on frame rate.
 * An axis whose flag is off gets 0. setInternal replaces the three angles at runtime, and the
 * read-only properties expose the angles in use.
 */
using UnityEngine;

public class simplyRotate : MonoBehaviour 
{
	public bool rotX = false;
	public bool rotY = false;
	public bool rotZ = false;
	
	public float Xspeed = 0.0f;
	public float Yspeed = 0.0f;
	public float Zspeed = 0.0f;
	
	private float internalX = 0.0f;
	private float internalY = 0.0f;
	private float internalZ = 0.0f;
	
	private Transform myTransform;
	
	public float internalXspeed
	{
		get {return internalX;}
	}
	
	public float internalYspeed
	{
		get {return internalY;}
	}
	
	public float internalZspeed
	{
		get {return internalZ;}
	}
	
	void Start()
	{
		myTransform = gameObject.transform;
		
		if(rotX == false)
		{
			internalX = 0.0f;
		}
		else
		{
			internalX = Xspeed;
		}
		
		if(rotY == false)
		{
			internalY = 0.0f;
		}
		else
		{
			internalY = Yspeed;
		}
		
		if(rotZ == false)
		{
			internalZ = 0.0f;
		}
		else
		{
			internalZ = Zspeed;
		}
	}
	
	private float counter = 0;
	
	void Update()
	{
		counter += Time.deltaTime;
		// Catches up on ticks: a refresh rate of 0.02 and a 0.05 s frame give two rotations and
		// carry 0.01. appRefreshRate must be positive, otherwise the loop never finishes.
		if(counter >= MDapplication.Instance.appRefreshRate)
		{
			while(counter >= MDapplication.Instance.appRefreshRate)
			{
				counter -= MDapplication.Instance.appRefreshRate;
				
				myTransform.Rotate(internalX, internalY, internalZ);
			}
		}
	}
	
	/// <summary>
	/// A component of values whose flag is false is ignored, and that axis stops.
	/// </summary>
	public void setInternal(bool x, bool y, bool z, Vector3 values)
	{
		if(x == false)
		{
			internalX = 0.0f;
		}
		else
		{
			internalX = values.x;
		}
		
		if(y == false)
		{
			internalY = 0.0f;
		}
		else
		{
			internalY = values.y;
		}
		
		if(z == false)
		{
			internalZ = 0.0f;
		}
		else
		{
			internalZ = values.z;
		}
	}
}
