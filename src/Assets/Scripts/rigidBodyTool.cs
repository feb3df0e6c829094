/*
 * Keeps the rigidbody simulated by waking it whenever physics puts it to sleep.
 */
using UnityEngine;

public class rigidBodyTool : MonoBehaviour 
{
	void Update()
	{
		if(rigidbody.IsSleeping())
		{
			rigidbody.WakeUp();
		}
	}
}
