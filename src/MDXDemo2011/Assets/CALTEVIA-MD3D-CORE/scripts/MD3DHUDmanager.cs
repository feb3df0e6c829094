/*
 * Drives the game's 3D HUD every frame. It slides panel, joystick and cooldown-bar transforms
 * between recorded rest positions and inspector-set dismissed positions, eases a tint colour on a
 * renderer's material, and rotates a dialog in and out. Other scripts reach it through the static
 * Instance set in Start, toggle its flags or call showDialog, blinkPPcolor and showMessage.
 * Nothing animates until setBasicRects has stored the rest positions and set initialized.
 * Confirming a dialog branches on the mode string saved by showDialog to the matching game call.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MD3DHUDmanager : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Start, so it is unset until this component has started.
	/// </summary>
	public static MD3DHUDmanager Instance;
	
	public bool isOn = false;
	
	public Transform[] hudElements;
	/// <summary>
	/// Read in parallel with hudElements by index, so it needs an entry for every HUD element.
	/// </summary>
	public Vector3[] hudElementsDissmisPositions;
	/// <summary>
	/// Filled by setBasicRects from the elements' world positions at that moment; these are the
	/// targets when panels come back.
	/// </summary>
	private Vector3[] hudElementsBasicPositions;
	/// <summary>
	/// Used as the Lerp fraction times Time.deltaTime, so each frame closes that share of the
	/// remaining gap; at 3.0 and 60 fps that is 5% per frame, an ease-out rather than a constant
	/// speed.
	/// </summary>
	public float dissmisSpeedIn = 3.0f;
	public float dissmisSpeedOut = 3.0f;
	
	public Transform[] joysticksElements;
	public Vector3[] joysticksElementsDissmisPositions;
	private Vector3[] joysticksElementsBasicPositions;
	
	public Transform cooldownBar;
	public Transform cooldownBarChild;
	public Vector3 cooldownBarDissmisPosition;
	private Vector3 cooldownBarBasicPosition;
	
	public bool dissmisPanels = false;
	public bool dissmisAll = false;
	public bool showJoysticks = false;
	public bool dissmisCooldownBar = true;
	
	public MD3dJoystick[] joysticksNobs;
	
	public Behaviour[] componentsToDeactivate;
	
	public GameObject dialogParent;
	public TextMesh dialogTitle;
	public TextMesh dialogText;
	/// <summary>
	/// Chooses whether Update rotates the dialog toward displayDialogShowRotation or back to its
	/// basic rotation.
	/// </summary>
	bool displayDialog = false;
	public Quaternion displayDialogShowRotation;
	Quaternion displayDialogBasicRotation;
	public string currentDialogMode;
	public GameObject confirmButton;
	public GameObject restartButton;
	public GameObject quitButton;
	
	public Renderer PPmaterial;
	private Color PPtargetColor;
	private Color basePPColor;
	/// <summary>
	/// Set by blinkPPcolor; while true, the blink's transition rate stays in force until the tint
	/// equals the target.
	/// </summary>
	private bool forced;
	/// <summary>
	/// Lerp rate for the tint: 1.0 normally, replaced by blinkPPcolor's value during a blink.
	/// </summary>
	private float colorTransitionTime = 1.0f;
	public TextMesh messageText;
	
	// INIT
	public bool initialized = false;
	
	/// <summary>
	/// Records every HUD and joystick element's current world position as its rest position and
	/// unlocks Update; call it once the elements are laid out. Calling it again while elements are
	/// mid-slide would make those mid-slide spots the new rest positions.
	/// </summary>
	public void setBasicRects(){
		hudElementsBasicPositions = new Vector3[hudElements.Length];
		for(int i = 0; i <= hudElements.Length-1; i++){
			hudElementsBasicPositions[i] = hudElements[i].position;
		}
		joysticksElementsBasicPositions = new Vector3[joysticksElements.Length];
		for(int i = 0; i <= joysticksElements.Length-1; i++){
			joysticksElementsBasicPositions[i] = joysticksElements[i].position;
		}
		initialized = true;
	}
	
	/// <summary>
	/// Stores the dialog's resting rotation, the cooldown bar's rest position and the starting
	/// tint, and makes that tint the target so no fade happens until setPPcolor or blinkPPcolor
	/// changes it.
	/// </summary>
	void Start(){
		Instance = this;
		displayDialogBasicRotation = dialogParent.transform.rotation;
		cooldownBarBasicPosition = cooldownBar.position;
		basePPColor = PPmaterial.material.GetColor("_TintColor");
		PPtargetColor = basePPColor;
	}
	
	void Update(){
		
		if(initialized){
			
			// Each frame the tint moves deltaTime*colorTransitionTime of the way to the target, so
			// it only approaches the target; the forced check below depends on Color equality
			// eventually holding.
			Color lerped = Color.Lerp ( PPmaterial.material.GetColor("_TintColor"), PPtargetColor, Time.deltaTime * colorTransitionTime );
			PPmaterial.material.SetColor("_TintColor", lerped );
			// After a blink, the default rate of 1.0 returns only once the tint has arrived.
			if(forced){
				if(PPmaterial.material.GetColor("_TintColor") == PPtargetColor){
					colorTransitionTime = 1.0f;
					forced = false;
				}
			}
			
			// isOn gates all panel and joystick motion; the branches below clear it once the first
			// element arrives, so setting it true starts a single slide.
			if(isOn){
				// ANIMATE PANELS
				if(dissmisPanels){
					for(int i = 0; i <= hudElements.Length-1; i++){
						Vector3 lerpedPosition = Vector3.Lerp(hudElements[i].position, hudElementsDissmisPositions[i], Time.deltaTime * dissmisSpeedOut);
						hudElements[i].position = lerpedPosition;
					}
					// Arrival is judged by element 0 alone; while dissmisAll or showJoysticks is
					// set, isOn stays on so those blocks can finish.
					if(hudElements[0].position == hudElementsDissmisPositions[0]){
						if(!dissmisAll){
							if(!showJoysticks){
								isOn = false;
							}
						}
					}
				}else{
					for(int i = 0; i <= hudElements.Length-1; i++){
						Vector3 lerpedPosition = Vector3.Lerp(hudElements[i].position, hudElementsBasicPositions[i], Time.deltaTime * dissmisSpeedIn);
						hudElements[i].position = lerpedPosition;
					}
					if(hudElements[0].position == hudElementsBasicPositions[0]){
						if(!dissmisAll){
							if(!showJoysticks){
								isOn = false;
							}
						}
					}
				}
				
				// ANIMATE ALL
				if(dissmisAll){
					if(dissmisPanels){
						for(int i = 0; i <= joysticksElements.Length-1; i++){
							Vector3 lerpedPosition = Vector3.Lerp(joysticksElements[i].position, joysticksElementsDissmisPositions[i], Time.deltaTime * dissmisSpeedOut);
							joysticksElements[i].position = lerpedPosition;
						}
						if(hudElements[0].position == hudElementsDissmisPositions[0] && joysticksElements[0].position == joysticksElementsDissmisPositions[0]){
							if(!showJoysticks){
								isOn = false;
							}
						}
					}else{
						for(int i = 0; i <= joysticksElements.Length-1; i++){
							Vector3 lerpedPosition = Vector3.Lerp(joysticksElements[i].position, joysticksElementsBasicPositions[i], Time.deltaTime * dissmisSpeedIn);
							joysticksElements[i].position = lerpedPosition;
						}
						if(hudElements[0].position == hudElementsBasicPositions[0] && joysticksElements[0].position == joysticksElementsBasicPositions[0]){
							if(!showJoysticks){
								isOn = false;
							}
						}
					}
				}
				
				// ANIMATE JOYSTICKS
				if(showJoysticks){
					for(int i = 0; i <= joysticksElements.Length-1; i++){
						Vector3 lerpedPosition = Vector3.Lerp(joysticksElements[i].position, joysticksElementsBasicPositions[i], Time.deltaTime * dissmisSpeedIn);
						joysticksElements[i].position = lerpedPosition;
					}
					if(joysticksElements[0].position == joysticksElementsBasicPositions[0] && showJoysticks){
						showJoysticks = false;
						isOn = false;
					}
				}
				
			}
			
			// ANIMATE DIALOG
			if(displayDialog){
				dialogParent.transform.rotation = Quaternion.Lerp(dialogParent.transform.rotation, displayDialogShowRotation, Time.deltaTime * 5.0f);
			}else{
				dialogParent.transform.rotation = Quaternion.Lerp(dialogParent.transform.rotation, displayDialogBasicRotation, Time.deltaTime * 5.0f);
				if(dialogParent.transform.rotation == displayDialogBasicRotation){
					dialogParent.SetActiveRecursively(false);
				}
			}
			
			// ANIMATE COOLDOWN BAR
			if(dissmisCooldownBar){
				cooldownBar.position = Vector3.Lerp(cooldownBar.position, cooldownBarDissmisPosition, Time.deltaTime * 2);
			}else{
				cooldownBar.position = Vector3.Lerp(cooldownBar.position, cooldownBarBasicPosition, Time.deltaTime * 5);
			}
			
		}
		
	}
	
	/// <summary>
	/// Disables every behaviour in componentsToDeactivate; activateInteraction re-enables only a
	/// subset.
	/// </summary>
	public void deactivateInteraction(){
		foreach(Behaviour toDeactivate in componentsToDeactivate){
			toDeactivate.enabled = false;
		}
	}
	
	/// <summary>
	/// Filters by GameObject name and the MDdata camera mode: outside "TPP", lookPad and fireButton
	/// stay off; in "TPP", only RightJoystick stays off.
	/// </summary>
	public void activateInteraction(){
		foreach(Behaviour toActivate in componentsToDeactivate){
			if(MDdata.Instance.cameraMode != "TPP"){
				if(toActivate.gameObject.name != "lookPad" && toActivate.gameObject.name != "fireButton"){
					toActivate.enabled = true;
				}
			}else if(MDdata.Instance.cameraMode == "TPP" && toActivate.gameObject.name != "RightJoystick"){
				toActivate.enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Pauses the player, sends the cooldown bar away, shows the dialog and stores mode for
	/// executeConfirmButton. Activating dialogParent recursively first turns every button back on;
	/// each mode then hides its own set. "dialog" and "event" hide quit and restart, "restart",
	/// "restartSurvive", "pause" and "succes" hide confirm, and any other mode such as "quit" hides
	/// none.
	/// </summary>
	public void showDialog(string title, string text, string mode){
		MDPlayer.Instance.gameStop();
		dissmisCooldownBar = true;
		dialogParent.SetActiveRecursively(true);
		displayDialog = true;
		dialogTitle.text = title;
		dialogText.text = text;
		currentDialogMode = mode;
		if(mode == "dialog" || mode == "event"){
			quitButton.SetActiveRecursively(false);
			restartButton.SetActiveRecursively(false);
		}else if(mode == "restart" || mode == "restartSurvive" || mode == "pause"){
			confirmButton.SetActiveRecursively(false);
		}
		if(mode == "succes"){
			confirmButton.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Only starts the rotate-out; Update deactivates the dialog when it reaches its basic
	/// rotation.
	/// </summary>
	public void hideDialog(){
		displayDialog = false;
		MDPlayer.Instance.gamePlay();
	}
	
	/// <summary>
	/// Branches on the mode saved by showDialog. "event", "dialog", "restart" and "succes" close
	/// the dialog and clear the mode. "restartSurvive", "quit" and "pause" leave both as they are
	/// and hand control to reload, menu-load or unpause calls. An empty or unknown mode does
	/// nothing.
	/// </summary>
	public void executeConfirmButton(){
		if(currentDialogMode == "event"){
			hideDialog();
			currentDialogMode = string.Empty;
			GALRARIX.MDpublicFunctions.showAllHUD();
			MDeventManager.Instance.initialized = true;
			// Random.Range with int arguments excludes the upper bound, so the index is 0 to 8.
			GALRARIX.MDpublicFunctions.changeMusic("battle", UnityEngine.Random.Range(0,9), 1.0f);
		}else if(currentDialogMode == "dialog"){
			hideDialog();
			currentDialogMode = string.Empty;
			GALRARIX.MDpublicFunctions.showJoysticks();
		}else if(currentDialogMode == "restart" || currentDialogMode == "succes"){
			hideDialog();
			currentDialogMode = string.Empty;
			GALRARIX.MDpublicFunctions.showAllHUD();
			GALRARIX.MDpublicFunctions.restartCurrentEvent();
		}else if(currentDialogMode == "restartSurvive"){
			MDdata.Instance.pause = false;
			GALRARIX.MDpublicFunctions.reloadLevel();
		}else if(currentDialogMode == "quit"){
			MDdata.Instance.pause = false;
			GALRARIX.MDmainMenuFunctions.setTargetLevel("MainMenu");
			GALRARIX.MDmainMenuFunctions.loadTargetLevel();
		}else if(currentDialogMode == "pause"){
			GALRARIX.MDpublicFunctions.unpauseGame();
		}
	}
	
	public void resetCooldownBar(){
		// Only x is reset, to 1; y and z keep their current values.
		Vector3 barScale = cooldownBarChild.localScale;
		barScale.x = 1.0f;
		cooldownBarChild.localScale = barScale;
	}
	
	public void setPPcolor(Color color){
		// Only sets the target; Update fades toward it at the current rate.
		PPtargetColor = color;
		Debug.Log("Setting camera color to: " + color);
	}
	
	/// <summary>
	/// Jumps the tint straight to color, and Update then eases back to the unchanged target at
	/// transitionTime. MDPlayer passes red and 5, which at 60 fps closes about 8% of the gap per
	/// frame until the tint matches and the rate resets to 1.
	/// </summary>
	public void blinkPPcolor(Color color, float transitionTime){
		forced = true;
		PPmaterial.material.SetColor("_TintColor", color);
		colorTransitionTime = transitionTime;
	}
	
	public void resetPPcolor(){
		// Target returns to the tint read in Start.
		PPtargetColor = basePPColor;
	}
	
	public void showMessage(string text){
		messageText.text = text;
		// Replays the legacy Animation on the text's object for each new message.
		messageText.gameObject.animation.Play();
	}
}
