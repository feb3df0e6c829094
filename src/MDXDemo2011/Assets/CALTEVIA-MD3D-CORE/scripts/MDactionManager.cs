/*
 * Holds named integer switches, each of which pushes its value to a list of MDswitchInterface
 * receivers, plus a list of event managers that are enabled step by step. Start publishes
 * Instance, dismisses the HUD panels, and initializes the game itself only on non-arena levels.
 */
using UnityEngine;

[System.Serializable]
public class MDswitch {
	public int switchValue;
	public string switchName;
	public MDswitchInterface[] switchInterfaces;
}

[System.Serializable]
public class MDactionManager : MonoBehaviour {
	
	public static MDactionManager Instance;
	public MDswitch[] switches;
	public MDeventManager[] eventSteps;
	private int currentEventStep;
	public bool arenaLevel = true;

	void Start () {
		Instance = this;
		GALRARIX.MDpublicFunctions.dissmisPanels();
		if(!arenaLevel){
			GALRARIX.MDpublicFunctions.initializeGame();
		}
	}
	
	public void updateAction(int id){
		// id indexes switches directly; null receivers are skipped, and the value is read at call
		// time.
		foreach(MDswitchInterface receiver in switches[id].switchInterfaces){
			if(receiver != null){
				receiver.updateSwitchInterface(switches[id].switchValue);
			}
		}
	}
	
	/// <summary>
	/// Enables the given step without disabling earlier ones.
	/// </summary>
	public void updateEvent(int eventStep){
		currentEventStep = eventStep;
		eventSteps[currentEventStep].enabled = true;
	}
}
