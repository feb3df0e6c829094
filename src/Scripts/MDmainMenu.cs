using UnityEngine;
using GALRARIX;

public class MDmainMenu : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Needs MDdata.Instance to already exist when this Start runs.
		MDdata.Instance.printRecords();
		
		MDpublicFunctions.changeMusic("idle", 0, 1f);
	}
}
