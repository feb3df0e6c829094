/*
 * Draws this camera _depth levels above the main camera, or at _depth when there is no main
 * camera.
 */
using UnityEngine;

public class cameraDepth : MonoBehaviour 
{
	public int _depth = 1;
	void Start () 
	{
		if(Camera.main != null)
		{
			camera.depth = Camera.main.depth + _depth;
		}
		else
		{
			camera.depth = _depth;
		}
	}
}
