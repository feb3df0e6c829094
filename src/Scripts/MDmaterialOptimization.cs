/*
 * Holds two material references for other code to choose between.
 */
using UnityEngine;

[System.Serializable]
public class MDmaterialOptimization : MonoBehaviour {
	
	public Material iPhone3GSmat;
	public Material iPad2mat;
}
