/*
 * Sets the attached AudioSource volume to MDdata.sfxVolume times 0.01, so 80 gives 0.8; with
 * isRealtime set, it does this again every frame.
 */
using UnityEngine;


public class MDsfxVolume : MonoBehaviour {
	public bool isRealtime = false;
	
	//----------------------------
	void Start() 
	{
		audio.volume = MDdata.Instance.sfxVolume * 0.01f;
	}
	
	//------------------------------
	void Update() 
	{
		if (isRealtime)
		{
			audio.volume = MDdata.Instance.sfxVolume * 0.01f;
		}
	}//end Update

}//end MDsfxVolume
