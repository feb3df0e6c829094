/*
 * Reports the loaded level's name to GALRARIX.MDpublicFunctions.setCurrentLevel at Start.
 */
using UnityEngine;

public class setLevelName : MonoBehaviour 
{
	void Start()
	{
		GALRARIX.MDpublicFunctions.setCurrentLevel(Application.loadedLevelName);
	}
}
