/*
 * Passes damage messages on to MDPlayer. While the player is in bull mode, it sends "kill" to any
 * "Enemy"-tagged collider that enters this trigger.
 */
using UnityEngine;


[System.Serializable]
public class MDplayerDmgTrigger : MonoBehaviour {
	
	//--------------------------------------------------------------
	void takeDamage(MDdamageSender dmg) 
	{
		MDPlayer.Instance.takeDamage(dmg);
	}
	
	//---------------------------------------------------------------
	void OnTriggerEnter(Collider other) 
	{
		if (MDPlayer.Instance.bullMode && other.gameObject.tag == "Enemy")
		{
			other.SendMessage("kill", SendMessageOptions.DontRequireReceiver);
		}
	}//end OnTriggerEnter

}//end MDplayerDmgTrigger
