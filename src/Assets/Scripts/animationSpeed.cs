/*
 * Sets the playback speed of the "idle" clip to animSpeed once, at Start.
 */
using UnityEngine;

[System.Serializable]
public class animationSpeed : MonoBehaviour 
{
	public float animSpeed;
	
	void Start()
	{
		animation["idle"].speed = animSpeed;
	}
}
