/*
 * Eases this object once per refresh tick toward one of several preset rotations chosen by menuID,
 * which the carousel classes set through setID. ID 0 maps to arena, 1 to options, 3 to
 * multiplayer, 4 to award and 5 to home; any other ID, including 2, leaves the rotation where it
 * is.
 */
using System;
using UnityEngine;

[Serializable]
public class MDcylinderMenu : MonoBehaviour 
{
	
	public Transform homeMenuRotation;
	public Transform awardMenuRotation;
	public Transform multiplayerMenuRotation;
	public Transform campaignMenuRotation;
	public Transform optionsMenuRotation;
    public Transform arenaMenuRotation;
	/// <summary>
	/// Starting at 5 makes the home rotation the first target.
	/// </summary>
	private int menuID = 5;//domyslnie wlaczone jest home
	
	public float rotationSpeed = 1;
	public static MDcylinderMenu Instance;

	private float counter;
	
	void Start () 
	{
		// Instance is only set in Start, so calls to setID through Instance must come after this
		// Start.
		Instance = this;
	}
	
	public void setID(int id)
	{
		menuID = id;
	}
	

	void Update () 
	{
		counter += Time.deltaTime;
			if (counter >= MDapplication.Instance.appRefreshRate) 
			{	
				while (counter >= MDapplication.Instance.appRefreshRate)
				{
					counter-= MDapplication.Instance.appRefreshRate;
		
		if (menuID == 0)
		{
			transform.rotation = Quaternion.Lerp(transform.rotation, arenaMenuRotation.rotation, Time.deltaTime * rotationSpeed);
		}
		if (menuID == 1)
		{
			transform.rotation = Quaternion.Lerp(transform.rotation, optionsMenuRotation.rotation, Time.deltaTime * rotationSpeed);
		}
		if (menuID == 3)
		{
			transform.rotation = Quaternion.Lerp(transform.rotation, multiplayerMenuRotation.rotation, Time.deltaTime * rotationSpeed);
		}
		if (menuID == 4)
		{
			transform.rotation = Quaternion.Lerp(transform.rotation, awardMenuRotation.rotation, Time.deltaTime * rotationSpeed);
		}
		if (menuID == 5)
		{
			transform.rotation = Quaternion.Lerp(transform.rotation, homeMenuRotation.rotation, Time.deltaTime * rotationSpeed);
		}
		
				}
			}
		
		
	}
}
