/*
 * Adjusts the HUD and menu layout for screens wider than 480 pixels, after a 0.2 second wait, by
 * finding objects by name and setting hand-tuned positions and scales. In game scenes it also
 * places the touch joysticks, look pad and fire button, sends them "resetOffset" then "Setup", and
 * asks MD3DHUDmanager to set its basic rects. Narrow screens get fixed 100x100 joystick rects
 * instead. In the main menu, only wide screens are changed, by resizing the radial menu and dialog
 * and moving both cameras. For the Standalone game type, the touch controls are switched off at
 * the end.
 */
using UnityEngine;
using System.Collections;

public class MDplatformAdjuster : MonoBehaviour {
	
	public static MDplatformAdjuster Instance;
	public gameType _gameType = gameType.Game;
	GameObject GUImain;
	GameObject GUItimerBG;
	GameObject GUIenemiesD;
	GameObject GUIjoystick3DL;
	GameObject GUIjoystick3DR;
	GUITexture GUIpad;
	GUITexture GUIfire;

	GUITexture leftJoystick;
	GUITexture rightJoystick;
	GUITexture jumpTexture;

	/// <summary>
	/// Set once a wide-screen layout has been applied; the main-menu branch skips its layout when
	/// this is already true.
	/// </summary>
	bool done = false;

	GameObject radialMenu;
	GameObject dialogRoot;
	GameObject dialog;
	GameObject mainCamera;
	GameObject guiCamera;

	public sceneType _sceneType = sceneType.Game;
	
	//-------------------------------------------------------------------------------
	IEnumerator Start() 
	{
		Instance = this;

		if (_sceneType == sceneType.Game)
		{
			if (Screen.width > 480)
			{
				
				// Waiting 0.2 seconds means the Start methods of the other objects in the scene
				// have run before the lookups below and before MD3DHUDmanager.Instance is used.
				yield return new WaitForSeconds(0.2f);

				GUImain = GameObject.Find("main");
				GUItimerBG = GameObject.Find("timerBGroot");
				GUIenemiesD = GameObject.Find("enemiesD");
				GUIjoystick3DL = GameObject.Find("joystickBGL");
				GUIjoystick3DR = GameObject.Find("joystickBGR");
				GUIpad = GameObject.Find("lookPad").GetComponent<GUITexture>();
				GUIfire = GameObject.Find("fireButton").GetComponent<GUITexture>();
				leftJoystick = GameObject.Find("LeftJoystick").GetComponent<GUITexture>();
				rightJoystick = GameObject.Find("RightJoystick").GetComponent<GUITexture>();
				jumpTexture = GameObject.Find("jumpButton").GetComponent<GUITexture>();

				dialogRoot = GameObject.Find("dialogPivot");
				dialog = GameObject.Find("dialog");

				// Position and scale are structs, so each block reads a copy, edits it and assigns
				// it back; editing the copy alone would change nothing.
				Vector3 tmpPosition = new Vector3(0.0f, 0.0f, 0.0f);
				Vector3 tmpScale = new Vector3(0.0f, 0.0f, 0.0f);
				Rect tmpRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);

				if (_gameType == gameType.Game)
				{
					// These tuned offsets apply only to the Game type; the joystick placement
					// after this block runs for every game type.
					dialogRoot.transform.localScale = new Vector3(0.714807f, 0.714807f, 0.714807f);
					dialog.transform.localPosition = new Vector3(0.0f, -0.962391f, -0.0336570f);
					//GUImain------------------------------------------------------
					tmpPosition = GUImain.transform.localPosition;
					tmpScale = GUImain.transform.localScale;
					
					tmpPosition.x = -0.42f;
					tmpPosition.y = 0.0000027502580f;
					tmpPosition.z = 0.497f;
					
					tmpScale.x = 0.78f;
					tmpScale.y = 0.54f;
					tmpScale.z = 0.5f;
					
					GUImain.transform.localPosition = tmpPosition;
					GUImain.transform.localScale = tmpScale;
					
					//GUItimerBG---------------------------------------------------
					tmpPosition = GUItimerBG.transform.localPosition;
					tmpScale = GUItimerBG.transform.localScale;
					
					tmpPosition.x = 0.63f;
					tmpPosition.y = 0.0000023218620f;
					tmpPosition.z = 0.542f;
					
					tmpScale.x = 0.327929f;
					tmpScale.y = 0.2525087f;
					tmpScale.z = 0.507857f;
					
					GUItimerBG.transform.localPosition = tmpPosition;
					GUItimerBG.transform.localScale = tmpScale;
					
					//GUIenemiesD--------------------------------------------------
					tmpPosition = GUIenemiesD.transform.localPosition;
					tmpScale = GUIenemiesD.transform.localScale;
					
					tmpPosition.x = 0.3499249f;
					tmpPosition.y = 0.2831047f;
					tmpPosition.z = 0.05905694f;

					// Only the position of enemiesD changes; tmpScale still holds the timer values
					// and is overwritten next.
					GUIenemiesD.transform.localPosition = tmpPosition;
					
					//joysticksBG--------------------------------------------------
					tmpScale.x = 0.2462928f;
					// All three axes are replaced, so no timer value left in tmpScale reaches the
					// joystick backgrounds.
					tmpScale.y = 0.717636f;
					tmpScale.z = 0.717636f;
					
					GUIjoystick3DL.transform.localScale = tmpScale;
					GUIjoystick3DR.transform.localScale = tmpScale;
					
					GUIjoystick3DL.transform.localPosition = new Vector3(-0.5575867f, 0.000006270273f, -0.09885396f);
					
					GUIjoystick3DR.transform.localPosition = new Vector3(0.561271f, 0.000006270983f, -0.1048115f);
					
					//jump texture-------------------------------------------------
					tmpRect = jumpTexture.pixelInset;
					// Moves the jump button 20 pixels left and 40 pixels up from its inspector
					// inset.
					tmpRect.x -= 20.0f;
					tmpRect.y += 40.0f;
					jumpTexture.pixelInset = tmpRect;
				}
				
				
				Camera guiCam = GameObject.Find("GUIcamera").camera;

				//---------------------------------------------------------------------------
				//-----SETUP VIRTUAL JOYSTICKS----------------------------------------------
				//---------------------------------------------------------------------------
				tmpRect = leftJoystick.pixelInset;
				// Centres each touch rect on the screen point of its 3D background: a background
				// that projects to (200, 150) with a 100x100 inset gives x = 150 and y = 100.
				tmpRect.x = guiCam.WorldToScreenPoint(GUIjoystick3DL.transform.position).x - (tmpRect.width * 0.5f);
				tmpRect.y = guiCam.WorldToScreenPoint(GUIjoystick3DL.transform.position).y - (tmpRect.height * 0.5f);
				leftJoystick.pixelInset = tmpRect;
				// resetOffset is sent before Setup. These SendMessage calls require a receiver, so
				// Unity logs an error if the object has no such method.
				leftJoystick.gameObject.SendMessage("resetOffset");
				leftJoystick.gameObject.SendMessage("Setup");
				
				tmpRect = rightJoystick.pixelInset;
				tmpRect.x = guiCam.WorldToScreenPoint(GUIjoystick3DR.transform.position).x - (tmpRect.width * 0.5f);
				tmpRect.y = guiCam.WorldToScreenPoint(GUIjoystick3DR.transform.position).y - (tmpRect.height * 0.5f);
				rightJoystick.pixelInset = tmpRect;
				rightJoystick.gameObject.SendMessage("resetOffset");
				rightJoystick.gameObject.SendMessage("Setup");
				
				GUIjoystick3DL.gameObject.BroadcastMessage("Setup");
				GUIjoystick3DR.gameObject.BroadcastMessage("Setup");
				//----------------------------------
				GUIfire.pixelInset = rightJoystick.pixelInset;
				
				GUIpad.gameObject.SendMessage("resetOffset");
				GUIpad.gameObject.SendMessage("Setup");
				
				// Marks the wide layout as applied before the HUD manager computes its rects from
				// the new positions.
				done = true;

				MD3DHUDmanager.Instance.setBasicRects();
			}
			else
			{
				yield return new WaitForSeconds(0.2f);

				// On narrow screens setBasicRects runs before the joystick rects are set, the
				// reverse of the order in the wide branch.
				MD3DHUDmanager.Instance.setBasicRects();

				leftJoystick = GameObject.Find("LeftJoystick").GetComponent<GUITexture>();
				rightJoystick = GameObject.Find("RightJoystick").GetComponent<GUITexture>();
				GUIpad = GameObject.Find("lookPad").GetComponent<GUITexture>();
				GUIfire = GameObject.Find("fireButton").GetComponent<GUITexture>();
				GUIjoystick3DL = GameObject.Find("joystickBGL");
				GUIjoystick3DR = GameObject.Find("joystickBGR");
				jumpTexture = GameObject.Find("jumpButton").GetComponent<GUITexture>();

				Rect tmpRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);

				// Both joysticks get fixed 100x100 pixel rects at y 11.1: the left at x 45.53 and
				// the right at x 335.4.
				tmpRect.width = 100;
				tmpRect.height = 100;
				tmpRect.x = 45.53f;
				tmpRect.y = 11.1f;

				leftJoystick.pixelInset = tmpRect;

				tmpRect.x = 335.4f;
				tmpRect.y = 11.1f;

				rightJoystick.pixelInset = tmpRect;

				//------------
				leftJoystick.gameObject.SendMessage("resetOffset");
				leftJoystick.gameObject.SendMessage("Setup");

				rightJoystick.gameObject.SendMessage("resetOffset");
				rightJoystick.gameObject.SendMessage("Setup");

				// In both branches the fire button copies the right joystick's rect, so this copy
				// must come after that rect is assigned.
				GUIfire.pixelInset = rightJoystick.pixelInset;

				GUIpad.gameObject.SendMessage("resetOffset");
				GUIpad.gameObject.SendMessage("Setup");

				GUIjoystick3DL.gameObject.BroadcastMessage("Setup");
				GUIjoystick3DR.gameObject.BroadcastMessage("Setup");
			}
		}
		
		//MENU-------------------------------------------------------------------------
		if (_sceneType == sceneType.MainMenu)
		{
			// Narrow screens keep the menu layout as authored in the scene.
			if (Screen.width > 480 && !done)
			{
				radialMenu = GameObject.Find("radialMenu");
				dialogRoot = GameObject.Find("dialogPivot");
				dialog = GameObject.Find("dialog");
				mainCamera = GameObject.Find("Main Camera");
				guiCamera = GameObject.Find("GUIcam"); 

				radialMenu.transform.localScale = new Vector3(0.7717156f, 0.7717156f, 0.7717156f);
				dialogRoot.transform.localScale = new Vector3(0.714807f, 0.714807f, 0.714807f);
				dialog.transform.localPosition = new Vector3(0.0f, -0.8288087f, -0.0336570f);
				Vector3 cameraPosition = mainCamera.transform.position;
				cameraPosition.z = -10.64528f;
				mainCamera.transform.position = cameraPosition;
				mainCamera.GetComponent<Camera>().farClipPlane = 5.0f;

				guiCamera.transform.position = new Vector3(0.0f, -1.625275f, -9.98274f);

				done = true;
			}
		}
		
		//GAME STANDALONE -------------------------------------------------------------
		if (_sceneType == sceneType.Game && _gameType == gameType.Standalone)
		{
			// Uses the references found in the game branch above, which both screen-width paths
			// assign, so this block needs that branch to have run first.
			leftJoystick.gameObject.SetActiveRecursively(false);
			rightJoystick.gameObject.SetActiveRecursively(false);
			GUIjoystick3DL.gameObject.SetActiveRecursively(false);
			GUIjoystick3DR.gameObject.SetActiveRecursively(false);
			jumpTexture.gameObject.SetActiveRecursively(false);

		}

	}//end Start
	
}//end MDplatformAdjuster
