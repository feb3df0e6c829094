/*
 * Plays a scripted cutscene from the Start coroutine. It records each actor's starting position,
 * then, in array order, waits each keyframe's keyFrameTime and applies that keyframe's effects.
 * After a final lastFrameTime, endMovie gives the "MainCamera" tag and the enabled state back to
 * the original camera, walks actors back to their recorded positions and deactivates this object.
 * Camera cuts move the "MainCamera" tag, so scripts that read Camera.main each frame, such as
 * dialogElement, follow the active movie camera.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class movieManager : MonoBehaviour 
{
	public Camera[] movieCameras;
	public Transform[] transforms;
	
	public keyFrame[] keyFrames;
	
	public float lastFrameTime = 0.0f;
	
	public movieActor[] movieActors;
	
	private Camera mainCamera;
	
	private Vector3[] actorsInitialPositions;
	
	IEnumerator Start()
	{
		mainCamera = Camera.main;
		
		actorsInitialPositions = new Vector3[movieActors.Length];
		for(int i = 0; i <= movieActors.Length - 1; i ++)
		{
			actorsInitialPositions[i] = movieActors[i].pawn.transform.position;
		}
		
		for(int i = 0; i <= keyFrames.Length - 1; i ++)
		{
			// Each keyFrameTime is a delay after the previous keyframe: times 1 and 2 fire
			// keyframes at 1 s and 3 s.
			yield return new WaitForSeconds(keyFrames[i].keyFrameTime);
			
			runKeyFrame(i);
		}
		
		yield return new WaitForSeconds(lastFrameTime);
		
		endMovie();
	}
	
	private void runKeyFrame(int id)
	{
		// Each effect is tested separately, so a keyframe can combine effects, and a listed
		// duplicate runs twice.
		for(int i = 0; i <= keyFrames[id]._effects.Length - 1; i ++)
		{
			//playAnimation
			if(keyFrames[id]._effects[i] == keyFrameEffect.playAnimation)
			{
				keyFrames[id].keyFrameTarget.playAnim(keyFrames[id].animToUse);
			}
			//stopAnimation
			if(keyFrames[id]._effects[i] == keyFrameEffect.stopAnimation)
			{
				keyFrames[id].keyFrameTarget.stopAnim(keyFrames[id].animToUse);
			}
			//playSound
			if(keyFrames[id]._effects[i] == keyFrameEffect.playSound)
			{
				MDsoundPlayer.Instance.playSound(keyFrames[id].soundToUse, -1, null, false, false, 1.0f);
			}
			//stopSound
			if(keyFrames[id]._effects[i] == keyFrameEffect.stopSound)
			{
				MDsoundPlayer.Instance.stopSound(keyFrames[id].soundToUse);
			}
			//show dialog
			if(keyFrames[id]._effects[i] == keyFrameEffect.showDialog)
			{
				keyFrames[id].keyFrameTarget.showDialog(keyFrames[id].dialogTextToUse);
			}
			//hide dialog
			if(keyFrames[id]._effects[i] == keyFrameEffect.hideDialog)
			{
				keyFrames[id].keyFrameTarget.hideDialog();
			}
			//move actor
			if(keyFrames[id]._effects[i] == keyFrameEffect.moveActor)
			{
				// transformToUse is an index into transforms, and the actor walks to that point.
				keyFrames[id].keyFrameTarget.moveTo(transforms[keyFrames[id].transformToUse].position);
			}
			//set camera
			if(keyFrames[id]._effects[i] == keyFrameEffect.setCamera)
			{
				// The gameplay camera loses its tag and is disabled before the chosen movie camera
				// is enabled and tagged. Every movie camera is disabled first, so only the chosen
				// one renders.
				mainCamera.tag = "Untagged";
				mainCamera.enabled = false;
				
				foreach(Camera cam in movieCameras)
				{
					cam.enabled = false;
				}
				
				movieCameras[keyFrames[id].camIDToUse].enabled = true;
				movieCameras[keyFrames[id].camIDToUse].tag = "MainCamera";
			}
			//update switch
			if(keyFrames[id]._effects[i] == keyFrameEffect.setSwitch)
			{
				// Same switch write-then-notify pair that MDswitchInterface uses.
				MDactionManager.Instance.switches[keyFrames[id].switchIDToUse].switchValue = keyFrames[id].switchValueToUse;
				MDactionManager.Instance.updateAction(keyFrames[id].switchIDToUse);
			}
		}
	}
	
	private void endMovie()
	{
		foreach(Camera cam in movieCameras)
		{
			cam.tag = "Untagged";
			cam.enabled = false;
		}
		
		mainCamera.enabled = true;
		mainCamera.tag = "MainCamera";
		
		for(int i = 0; i <= movieActors.Length - 1; i ++)
		{
			// Actors walk back by navmesh rather than snapping, so they are still moving after the
			// movie ends.
			movieActors[i].moveTo(actorsInitialPositions[i]);
		}
		
		gameObject.SetActiveRecursively(false);
	}
}
