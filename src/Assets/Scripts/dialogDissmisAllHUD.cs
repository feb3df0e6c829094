using UnityEngine;
using System.Collections;

public class dialogDissmisAllHUD : MonoBehaviour 
{
	void OnEnable()
	{
		StartCoroutine(tmp());
	}
	IEnumerator tmp()
	{
		yield return new WaitForSeconds(0.1f);
		
		GALRARIX.MDpublicFunctions.dissmisAllHUD();
	}
}
