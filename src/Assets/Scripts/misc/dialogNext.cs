/*
 * Clickable "next" control that advances its staticNPC's dialog and keeps pulsing its scale
 * between the original size and 1.3 times that size.
 */
using UnityEngine;

public class dialogNext : MonoBehaviour 
{
	public staticNPC npc;
	
	private Vector3 basicScale;
	private Vector3 largeScale;
	private Transform myTransform;
	private bool enlarge = true;
	
	void Start()
	{
		myTransform = gameObject.transform;
		basicScale = myTransform.localScale;
		largeScale = basicScale * 1.3f;
	}
	void OnMouseDown()
	{
		npc.updateStep();
	}
	
	void Update()
	{
		if(enlarge)
		{
			myTransform.localScale = Vector3.Lerp(myTransform.localScale, largeScale, Time.deltaTime * 8.0f);
			// Lerp only approaches its target, so the 0.05 margin is what ends each half of the
			// pulse. From a base of 1, growth stops at 1.25 or more, and shrinking stops at 1.05
			// or less.
			if(myTransform.localScale.x >= largeScale.x - 0.05f)
			{
				enlarge = false;
			}
		}
		else
		{
			myTransform.localScale = Vector3.Lerp(myTransform.localScale, basicScale, Time.deltaTime * 8.0f);
			if(myTransform.localScale.x <= basicScale.x + 0.05f)
			{
				enlarge = true;
			}
		}
	}
	
	
}
