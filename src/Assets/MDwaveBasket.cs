/*
 * Plain serializable data, so Unity can edit a spawner list and a kill count in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class MDwaveBasket {
	public GameObject[] spawners;
	public int killsNeeded;
}
