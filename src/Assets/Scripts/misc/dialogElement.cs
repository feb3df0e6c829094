/*
 * Billboard that turns to face the current main camera every frame. Outside the "TPP" camera mode,
 * when that camera's object is named "MainCamera", the yaw is forced to 180 while pitch and roll
 * are kept.
 */
using UnityEngine;

public class dialogElement : MonoBehaviour 
{
	private Transform target;
	private Transform myTransform;
	
	void Start()
	{
		// The first Update replaces this value with Camera.main itself.
		target = Camera.main.transform.Find("billboardTarget").transform;
		myTransform = gameObject.transform;
	}
	
	void Update()
	{
		target = Camera.main.transform;
		
		myTransform.LookAt(target);
		
		if(MDdata.Instance.cameraMode != "TPP")
		{
			if(target.gameObject.name == "MainCamera")
			{
				Quaternion q = myTransform.rotation;
				q.eulerAngles = new Vector3(q.eulerAngles.x, 180, q.eulerAngles.z);
				
				myTransform.transform.rotation = q;
			}
		}
	}
}
