/*
 * Every time the object is enabled, waits 0.1 seconds and then calls
 * GALRARIX.MDpublicFunctions.dissmisAllHUD.
 */
using UnityEngine;
using System.Collections;

public class dialogDissmisAllHUD : MonoBehaviour 
{
	void OnEnable()
	{
		StartCoroutine(dissmisAfterDelay());
	}
	IEnumerator dissmisAfterDelay()
	{
		yield return new WaitForSeconds(0.1f);
		
		GALRARIX.MDpublicFunctions.dissmisAllHUD();
	}
}
