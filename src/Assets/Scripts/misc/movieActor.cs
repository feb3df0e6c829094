/*
 * Cutscene actor that movieManager drives: it plays animations on pawn, shows or hides speech
 * text, and walks pawn with a NavMeshAgent. Start must have run before moveTo is called.
 */
using UnityEngine;

public class movieActor : MonoBehaviour 
{
	public GameObject pawn;
	public GameObject dialogRoot;
	public TextMesh dialogText;
	
	private Transform myTransform;
	private Transform pawnTransform;
	
	private NavMeshAgent agent;
	
	private bool moving = false;
	
	void Start()
	{
		agent = pawn.GetComponent<NavMeshAgent>();
		
		myTransform = pawn.transform;
		pawnTransform = pawn.transform;
	}
	
	//play some anim
	public void playAnim(string name)
	{
		// Blends into the clip over one second.
		pawn.animation.CrossFade(name, 1.0f);
	}
	/// <summary>
	/// The name argument is unused: every clip stops and "idle" plays.
	/// </summary>
	public void stopAnim(string name)
	{
		pawn.animation.Stop();
		pawn.animation.Play("idle");
	}
	

	public void showDialog(string text)
	{
		if(dialogRoot.active == false)
		{
			dialogRoot.SetActiveRecursively(true);
		}
		dialogText.text = text;
	}
	public void hideDialog()
	{
		dialogText.text = string.Empty;
		
		dialogRoot.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Sets only the agent's destination, so the actor walks there along the navmesh instead of
	/// jumping to it.
	/// </summary>
	public void moveTo(Vector3 target)
	{
		agent.destination = target;
	}
}
