/*
 * Holds a forward vector and a damage amount as public data for other components.
 */
using UnityEngine;


public class MDdamageSender : MonoBehaviour {

	public Vector3 senderForward;
	
	public int damage = 0;
}
