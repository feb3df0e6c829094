/*
 * Reacts to a switch value handed to updateSwitchInterface by testing it against interfaceValue,
 * or against interfaceRange, according to _conditionType. When the test passes, one effect chosen
 * by _conditionEffect runs. If switchAfterEffect is set, executeEffect then writes _switchValue
 * into MDactionManager's switch _switchID and calls updateAction with that ID.
 */
using UnityEngine;

/*
	MDswitchInterface
*/
[System.Serializable]
public class MDswitchInterface : MonoBehaviour {
	
	public conditionType _conditionType;
	public conditionEffect _conditionEffect;
	public int interfaceValue = 1;
	public Vector2 interfaceRange;
	public GameObject objectToInstantiate;
	public GameObject activateTarget;
	
	public bool switchAfterEffect = false;
	public int _switchID;
	public int _switchValue;
	
	public void updateSwitchInterface(int switchValue)
	{
		//equal
		if(_conditionType == conditionType.Equal)
		{
			if(interfaceValue == switchValue)
			{
				executeEffect();
			}
			else return;
		}
		
		//lower
		if(_conditionType == conditionType.Lower)
		{
			// Passes when the incoming value exceeds interfaceValue: with interfaceValue 1, a
			// switchValue of 3 fires the effect and 1 does not.
			if(interfaceValue < switchValue)
			{
				executeEffect();
			}
			else return;
		}
		//higher
		if(_conditionType == conditionType.Higher)
		{
			if(interfaceValue > switchValue)
			{
				executeEffect();
			}
			else return;
		}
		//range
		if(_conditionType == conditionType.Range)
		{
			// Both ends are inclusive: a range of (2, 5) fires for 2, 3, 4 and 5.
			if(switchValue >= interfaceRange.x && switchValue <= interfaceRange.y)
			{
				executeEffect();
			}
			else return;
		}
	}
	
	/// <summary>
	/// Exactly one effect runs, chosen by the else-if chain. Activate and Deactivate act on
	/// activateTarget and its children, while Destroy removes this object. Unity defers Destroy to
	/// the end of the frame, so the switch write below still runs.
	/// </summary>
	private void executeEffect()
	{
		//character animation
		if(_conditionEffect == conditionEffect.PlayAnimation)
		{
			animation.Play();
		}
		//play audio clip
		else if(_conditionEffect == conditionEffect.PlayAudio)
		{
			audio.Play();
		}
		//destroy
		else if(_conditionEffect == conditionEffect.Destroy)
		{
			Destroy(gameObject);
		}
		//deactivate
		else if(_conditionEffect == conditionEffect.Deactivate)
		{
			activateTarget.SetActiveRecursively(false);
		}
		//activate
		else if(_conditionEffect == conditionEffect.Activate)
		{
			activateTarget.SetActiveRecursively(true);
		}
		//instantiate
		else if(_conditionEffect == conditionEffect.Instantiate)
		{
			Instantiate(objectToInstantiate, transform.position, Quaternion.identity);
		}
		
		//switch value
		if(switchAfterEffect)
		{
			MDactionManager.Instance.switches[_switchID].switchValue = _switchValue;
			
			MDactionManager.Instance.updateAction(_switchID);
		}
	}
}
