/*
 * Stops and resumes the scene by broadcasting "gameStop" and "gamePlay" to its own hierarchy and
 * to the "Essentials" object. Before resuming it shows a countdown in a TextMesh. It also applies
 * a temporary enemy time rate through "enemyChangeRate", with a matching HUD tint and music pitch
 * that a coroutine later restores. Instance is set in Start, and MDpublicFunctions.pauseGame and
 * unpauseGame rely on it.
 */
using UnityEngine;
using System.Collections;

public class MDpauseShout : MonoBehaviour {

	public static MDpauseShout Instance;

	private GameObject essentials;

	private TextMesh countToStart;

	private int normalTimeReturnDelay = 10;

	/// <summary>
	/// False from the start of a rate change until countToTimeReturn restores the normal rate, so
	/// two changes never overlap.
	/// </summary>
	public bool canChangeRate = true;

	//-------------------------------------------------------------------------------
	void Start () 
	{
		Instance = this;

		essentials = GameObject.Find("Essentials");

		countToStart = GameObject.Find("countToStartTXT").GetComponent<TextMesh>(); 
		countToStart.text = string.Empty;
	}//end Start
	
	//-------------------------------------------------------------------------------
	public void stopScene() 
	{
		// Looks up Essentials again in case this runs before Start has cached it.
		if (essentials == null)
		{
			essentials = GameObject.Find("Essentials");
		}
		
		gameObject.BroadcastMessage("gameStop", SendMessageOptions.DontRequireReceiver);
		essentials.BroadcastMessage("gameStop", SendMessageOptions.DontRequireReceiver);
	}//end stopScene

	//-------------------------------------------------------------------------------------------
	public void playScene()
	{
		StartCoroutine(count());
	}//end playScene
	
	//-------------------------------------------------------------------------------
	IEnumerator count() 
	{
		int secondsLeft = 3;
		// Runs three times, showing 3, 2 and 1 a second apart, then "GO!" for one more second, so
		// resuming takes four seconds in all.
		for(int i = 0; i <= 2; i++)
		{
			countToStart.text = secondsLeft + string.Empty;
			secondsLeft -= 1;
			yield return new WaitForSeconds(1.0f);
		}
		
		countToStart.text = "GO!";
		
		yield return new WaitForSeconds(1.0f);

		countToStart.text = string.Empty;

		// The HUD is shown again before gamePlay is broadcast, so controls are back when objects
		// resume.
		GALRARIX.MDpublicFunctions.showAllHUD();
		
		if (essentials == null)
		{
			essentials = GameObject.Find("Essentials");
		}
		
		gameObject.BroadcastMessage("gamePlay", SendMessageOptions.DontRequireReceiver);
		essentials.BroadcastMessage("gamePlay", SendMessageOptions.DontRequireReceiver);
		
	}//end count

	//-------------------------------------------------------------------------------
	void OnApplicationPause()
	{		
		// Every application-pause callback goes through the shared pauseGame, which sets
		// MDdata.pause, stops the scene and shows the pause dialog.
		GALRARIX.MDpublicFunctions.pauseGame();
	}//end OnApplicationPause

	//-------------------------------------------------------------------------------
	public void setEnemiesTimeRate(float rate, int time)
	{
		// A call during an active change is ignored rather than queued or extended: rate 0.5 for
		// 10 seconds, then a second pickup 3 seconds later, still ends 10 seconds after the first.
		if (canChangeRate)
		{
			Debug.Log("Changing enemies time rate to: " + rate + " for: " + time + " seconds.");
			gameObject.BroadcastMessage("enemyChangeRate", rate, SendMessageOptions.DontRequireReceiver);
			StartCoroutine(countToTimeReturn(time));
			
			MD3DHUDmanager.Instance.setPPcolor(new Color(0.0f, 0.5f, 0.5f, 0.5f));

			MDmusicPlayer.Instance.setPitch(0.2f);
			
			canChangeRate = false;
		}
	}//end setEnemiesTimeRate
	
	//-------------------------------------------------------------------------------
	IEnumerator countToTimeReturn(int time)
	{
		// After the wait, everything resets to rate 1.0 whatever rate was set, and only then can a
		// new change be accepted.
		yield return new WaitForSeconds(time);
		gameObject.BroadcastMessage("enemyChangeRate", 1.0f, SendMessageOptions.DontRequireReceiver);
		MD3DHUDmanager.Instance.resetPPcolor();	

		MDmusicPlayer.Instance.resetPitch();
		
		canChangeRate = true;
	}//end countToTimeReturn

}//end MDpauseShout
