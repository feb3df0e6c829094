/*
 * Publishes a static Instance and locks the cursor at start. On the listed iPhone, iPad and iPod
 * generations it lowers quality to Fast; the Android branch does nothing.
 */
using UnityEngine;

public class MDapplication : MonoBehaviour {
	
	public static MDapplication Instance;
	public float appRefreshRate = 0.02f;
	
	// Use this for initialization
	void Start () {
		Instance = this;
		Screen.lockCursor = true;
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			if(iPhoneSettings.generation == iPhoneGeneration.iPhone3GS || iPhoneSettings.generation == iPhoneGeneration.iPad1Gen || iPhoneSettings.generation == iPhoneGeneration.iPhone4 || iPhoneSettings.generation == iPhoneGeneration.iPodTouch4Gen){
				QualitySettings.currentLevel = QualityLevel.Fast;
			}
		}else if(Application.platform == RuntimePlatform.Android){
			
		}
	}
	
}
