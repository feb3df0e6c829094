/*
 * NPC dialog. beginDialog hides the activator object and pauses any NavMeshAgent. While working is
 * set, Update shows the background and the current line, and turns the NPC toward the object named
 * "pawn". updateStep steps through lines, and stepping past the last line calls endDialog, which
 * reverses all of this.
 */
using UnityEngine;

public class staticNPC : MonoBehaviour 
{
	public string[] lines;
	public dialogActivator activator;
	public GameObject activatorObject;
	
	private bool working = false;
	
	private int dialogStep = 0;
	
	public GameObject dialogBG;
	public TextMesh dialogTXT;
	
	private Transform playerTransform;
	public Transform targeter;
	
	private NavMeshAgent agent;
	
	void Start()
	{
		agent = gameObject.GetComponent<NavMeshAgent>();
		playerTransform = GameObject.Find("pawn").transform;
	}
	
	void Update()
	{
		if(working)
		{
			if(dialogBG.active == false)
			{
				dialogBG.SetActiveRecursively(true);
			}
			
			dialogTXT.text = lines[dialogStep];
			
			// targeter only computes a look rotation; the body then eases toward it. Its current
			// pitch is dropped before the Lerp, with Time.deltaTime*2 as the blend factor.
			targeter.LookAt(playerTransform, new Vector3(0, 1000, 0));
			
			Quaternion q = transform.rotation;
			q = Quaternion.Lerp(Quaternion.Euler(0, q.eulerAngles.y, q.eulerAngles.z), targeter.rotation, Time.deltaTime * 2.0f);
			
			transform.rotation = q;
		}
	}
	
	public void updateStep()
	{
		// With 3 lines the steps are 0, 1 and 2. A call at step 2 ends the dialog, and endDialog
		// resets the step to 0 for the next conversation.
		if(dialogStep + 1 == lines.Length)
		{
			endDialog();
			return;
		}
		
		dialogStep ++;
	}
	
	public void beginDialog()
	{
		working = true;
		activatorObject.SetActiveRecursively(false);
		
		if(agent != null)
		{
			agent.enabled = false;
		}
	}
	
	public void endDialog()
	{
		working = false;
		activatorObject.SetActiveRecursively(true);
		
		dialogStep = 0;
		if(dialogBG.active)
		{
			dialogBG.SetActiveRecursively(false);
		}
		
		if(agent != null)
		{
			agent.enabled = true;
		}
	}
}
