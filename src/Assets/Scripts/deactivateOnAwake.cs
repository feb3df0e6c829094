/*
 * Switches its own object and all of its children off once, at Start.
 */
using UnityEngine;

public class deactivateOnAwake : MonoBehaviour 
{
	void Start()
	{
		if(gameObject.active)
		{
			gameObject.SetActiveRecursively(false);
		}
	}
}
