/*
 * Serializable record of one AudioSource with its lock and loop flags and target object.
 */
using UnityEngine;

[System.Serializable]
public class audioChannel {
	public AudioSource source;
	public bool locked = false;
	public bool loop = false;
	public GameObject sourceTarget = null;
}
