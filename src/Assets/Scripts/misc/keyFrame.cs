/*
 * Settings for one cutscene step in movieManager: the delay before it runs, which effects to
 * apply, and the values those effects read.
 */
using UnityEngine;

/*
	keyFrame
*/

[System.Serializable]
public class keyFrame 
{
	public string keyFrameTag = "frame0";
	
	public float keyFrameTime;
	
	public keyFrameEffect[] _effects;
	
	public movieActor keyFrameTarget;
	public int transformToUse;
	
	public string animToUse;
	public AudioClip soundToUse;
	public string dialogTextToUse;
	
	public int switchIDToUse;
	public int switchValueToUse;
	
	public int camIDToUse;
}
