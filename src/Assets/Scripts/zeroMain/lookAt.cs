/*
 * Turns its object to face the main camera every frame, but only in the "TPP" camera mode;
 * otherwise Start disables the component. The camera is captured once, at Start.
 */
using UnityEngine;

/*
	lookAt
*/

public class lookAt : MonoBehaviour 
{
	private Transform target;
	private Transform myTransform;
	
	void Start()
	{
		if(MDdata.Instance.cameraMode != "TPP")
		{
			enabled = false;
		}
		
		target = Camera.main.transform;
		myTransform = gameObject.transform;
	}
	
	void Update()
	{
		
		myTransform.LookAt(target);
	}
}
