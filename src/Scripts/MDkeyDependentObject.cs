/*
 * On Start and each updateKey call, compares the integer saved under keyName with keyValue and, if
 * they match, applies the chosen effect: showing or hiding target, playing a sound, or toggling
 * this object's collider. A missing key changes nothing.
 */
using UnityEngine;

public class MDkeyDependentObject : MonoBehaviour {
	public string keyName;
	public int keyValue;
	
	public effect _effect;
	public GameObject target;
	
	// Use this for initialization
	void Start () {
		updateKey();
	}
	
	public void updateKey(){
		if(!PlayerPrefs.HasKey(keyName)){
			return;
		}
		if(PlayerPrefs.GetInt(keyName) == keyValue){
			switch(_effect){
			case effect.Activate:
				if(target != null){
					target.SetActiveRecursively(true);
				}
				break;
			case effect.Deactivate:
				// Without a target, deactivation and sound fall back to this object.
				if(target != null){
					target.SetActiveRecursively(false);
				} else {
					gameObject.SetActiveRecursively(false);
				}
				break;
			case effect.PlaySound:
				if(target != null){
					target.audio.Play();
				} else {
					audio.Play();
				}
				break;
			case effect.DeactivateCollider:
				collider.enabled = false;
				break;
			case effect.ActivateCollider:
				collider.enabled = true;
				break;
			}
		}
	}
}
