/*
 * Mirrors a Joystick's input on a 3D knob. Each frame the knob eases toward its rest position plus
 * a tenth of the joystick's position, and a tap highlight grows while there is input and snaps
 * back to its recorded scale when there is none. With alsoFire set and camera mode "TPP", the
 * highlight follows fireButton.Instance.isPressed instead and the knob is not moved. Update is
 * inert until Setup has recorded the rest position and tap scale.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MD3dJoystick : MonoBehaviour {
	public Joystick targetJoystick;
	private Vector3 basicPosition;
	public Renderer activeTap;
	private Vector3 activeTapBasicScale;
	public float activeTapScaleFactor = 1.1f;
	public float activeTapScaleClamp  = 1.5f;
	public bool alsoFire = false;
	
	// INIT
	bool initialized = false;
	
	/// <summary>
	/// All later knob motion is relative to the position recorded here, so it must run while the
	/// knob is at rest.
	/// </summary>
	void Setup(){
		basicPosition = transform.position;
		activeTapBasicScale = activeTap.gameObject.transform.localScale;		
		initialized = true;
	}
	
	void Update () {
		
		if(initialized){
			
			if(!alsoFire){
				// ANIMATE ACTIVE TAP
				if(targetJoystick.position.x != 0 || targetJoystick.position.y != 0){
					if(activeTap != null){		
						activeTap.enabled = true;
					}
					Vector3 tapScale = activeTap.gameObject.transform.localScale;
					// The highlight grows by this factor each frame: from a scale of 1.0 at 1.1,
					// it reaches 1.61 on the fifth frame and is clamped to 1.5. Only x is
					// compared, and the clamp makes all three axes equal.
					tapScale = tapScale * activeTapScaleFactor;
					if(tapScale.x >= activeTapScaleClamp){
						tapScale = new Vector3 (activeTapScaleClamp, activeTapScaleClamp, activeTapScaleClamp);
					}
					activeTap.gameObject.transform.localScale = tapScale;
				}else{
					if(activeTap != null){
						activeTap.enabled = false;
						activeTap.gameObject.transform.localScale = activeTapBasicScale;
					}
				}
				// ANIMATE JOYSTICKS
				Vector3 targetPos = new Vector3( basicPosition.x + (targetJoystick.position.x * 0.1f), basicPosition.y + (targetJoystick.position.y * 0.1f), basicPosition.z);
				// A rate of 10 gives an ease-out that closes about a sixth of the gap per frame at
				// 60 fps.
				transform.position = Vector3.Lerp(transform.position, targetPos, Time.deltaTime * 10);
			}else if(alsoFire){
				// ANIMATE ACTIVE TAP
				if(MDdata.Instance.cameraMode == "TPP"){
					if(fireButton.Instance.isPressed){
						if(activeTap != null){		
							activeTap.enabled = true;
						}
						Vector3 tapScale = activeTap.gameObject.transform.localScale;
						tapScale = tapScale * activeTapScaleFactor;
					}else{
						if(activeTap != null){
							activeTap.enabled = false;
							activeTap.gameObject.transform.localScale = activeTapBasicScale;
						}
					}
				}else{
					if(targetJoystick.position.x != 0 || targetJoystick.position.y != 0){
						if(activeTap != null){		
							activeTap.enabled = true;
						}
						Vector3 tapScale = activeTap.gameObject.transform.localScale;
						tapScale = tapScale * activeTapScaleFactor;
						if(tapScale.x >= activeTapScaleClamp){
							tapScale = new Vector3 (activeTapScaleClamp, activeTapScaleClamp, activeTapScaleClamp);
						}
						activeTap.gameObject.transform.localScale = tapScale;
					}else{
						if(activeTap != null){
							activeTap.enabled = false;
							activeTap.gameObject.transform.localScale = activeTapBasicScale;
						}
					}
					// ANIMATE JOYSTICKS
					Vector3 targetPos = new Vector3( basicPosition.x + (targetJoystick.position.x * 0.1f), basicPosition.y + (targetJoystick.position.y * 0.1f), basicPosition.z);
					transform.position = Vector3.Lerp(transform.position, targetPos, Time.deltaTime * 10);
				}
			}
			
		}
		
	}
	
	
}
