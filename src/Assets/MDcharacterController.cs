/*
 * Drives the player once per refresh tick while not paused. It moves from the keyboard or walkJoy,
 * aims with the mouse, lookJoy or lookPad by placing target and turning toward it through
 * targeter, sets isFiring, starts Jump, and crossfades walk, fire, idle and jump animations.
 * Builds that MDplatformAdjuster marks Standalone read Input axes and buttons; others read
 * on-screen joysticks and the fire and jump buttons. Animation speed comes from distance
 * travelled, sampled every 10 ticks. MDdamageZone reads isFiring. off and on also change the
 * camera height and dmgTrigger.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class MDcharacterController : MonoBehaviour 
{
	
	private bool fireSetup;
	
	
	public float movementSensitivity = 0.1f;
	public float mouseSensitivity = 3;
	
	//walk attenuator
	public float speedMultiplier = 1.5f;//trafione na 15 fps
	
	public Joystick walkJoy;
    public Joystick lookJoy;
	public controllMode _controllMode;
	public Joystick lookPad;
	public fireButton fire;

    public GameObject playerPawn;
	public GameObject targeter;
	public GameObject COG;
	
	private Vector3 lastPosition;
	
	/// <summary>
	/// Ticks left before the speed is sampled again.
	/// </summary>
	private int updatePosition = 10;
	
	
	private float speed;
	private float latestSpeed;
	
	public bool isJumping = false;
	public bool isFiring = false;
	public bool isWalking = false;
	
	
	private bool changingShadow = false;
	public Renderer blobShadow;	
	private Color basicShadowColor;
	public Color shadowJump;
	
	public Transform target;

	/// <summary>
	/// Starts paused, so nothing moves or animates until on is called.
	/// </summary>
	private bool pause = true;

	public GameObject soundWalk;
	private Transform myTransform;
	
	public GameObject FXjump;
	public GameObject FXfallAnimation;
	public ParticleSystem FXfallParticle;
    public AudioClip SFXjumpBegin;
    public AudioClip SFXjumpEnd;

	public Collider dmgTrigger;

	private float counter;
	
	void Start () 
	{
		myTransform = gameObject.transform;
		lastPosition = transform.position;
		// The walkSoundEvents clip stays frozen here; the animation code later drives its speed
		// from the sampled speed.
		animation["walkSoundEvents"].speed = 0;

		basicShadowColor = blobShadow.material.color;
	}
	

	void Update () 
	{
		counter += Time.deltaTime;
			if (counter >= MDapplication.Instance.appRefreshRate) 
			{	
				while (counter >= MDapplication.Instance.appRefreshRate)
				{
					counter-= MDapplication.Instance.appRefreshRate;
		
		if (!pause)
		{
		
		if (_controllMode == controllMode.launched)
		{

			
			Vector3 movement = new Vector3(0, 0, 0);
			Vector3 aimPosition = new Vector3(0, 0, 0);
			
		//walk	
			
			if (MDplatformAdjuster.Instance._gameType == gameType.Standalone)//dla checka przy editorze (tylko wlaczone targety MDplatformAdjustera)
			{
				
				if (MDdata.Instance.cameraMode != "TPP")
				{
					movement.x = Input.GetAxis("Horizontal");
					movement.z = Input.GetAxis("Vertical");
					movement.y = 0;
		
					// Diagonals are clamped: (1,0,1) has magnitude about 1.41 and becomes about
					// (0.71,0,0.71). With movementSensitivity 0.1, that is a 0.1-unit step.
					if (movement.magnitude >= 1)
					{
						movement.Normalize();
					}
		movement *= movementSensitivity;
		
					if (isJumping)
					{
						movement *= 2;
					}
		
					// Jumping and bull mode each double the step but do not stack here, so the
					// most is 2x.
					if (MDPlayer.Instance.bullMode && (!isJumping))
					{
					movement *= 2;
					}
		
				myTransform.position = transform.position + movement;
				}
				else if (MDdata.Instance.cameraMode == "TPP")
				{
		
			
					movement = Camera.main.transform.forward * Input.GetAxis("Vertical");
					movement += Camera.main.transform.right * Input.GetAxis("Horizontal");
			
					movement.y = 0;
						
						if (movement.magnitude >= 1)
						{
							movement.Normalize();
						}
						movement *= movementSensitivity;
						
						if (isJumping)
						{
							movement *= 2;
						}
						
						if (MDPlayer.Instance.bullMode && (!isJumping))
						{
						movement *= 2;
						}
						
						myTransform.position = transform.position + movement;
				}
				
				
			}
			else//kontroler android
			{
			// The stick is mapped through the camera's orientation and then normalised. Any
			// off-centre deflection therefore gives a full-length step, while a centred stick
			// stays zero.
			movement = Camera.main.transform.TransformDirection(new Vector3(walkJoy.position.x, 0, walkJoy.position.y));
			movement.y = 0;
		movement.Normalize();
		
			movement *= movementSensitivity;
		
		if (isJumping)
		{
			movement *= 2;
		}
		
		// On touch, bull mode's 1.5x is applied even while jumping, so the step can reach 3x.
		if (MDPlayer.Instance.bullMode)
		{
		movement *= 1.5f;
		}
		
		myTransform.position = transform.position + movement;
			}
			
			

		//look
			
			if (MDplatformAdjuster.Instance._gameType == gameType.Standalone)
			{
				
					Vector3 vecDelta = Vector3.zero;
					if (MDdata.Instance.cameraMode == "TPP")
					{
						// In TPP the mouse nudges target away from a point 10 units ahead of the
						// character. The result is then flattened to y 0.
						movement = Camera.main.transform.forward * Input.GetAxis("Mouse Y") * mouseSensitivity;
						movement += Camera.main.transform.right * Input.GetAxis("Mouse X") * mouseSensitivity;
						
						movement.y = 0;
						
						target.transform.position = myTransform.position + myTransform.forward * 10;
						target.transform.Translate(movement);
						
						vecDelta = target.transform.position;
						vecDelta.y = 0;
						target.transform.position = vecDelta;


					}
					else if (MDdata.Instance.cameraMode != "TPP")
					{
						RaycastHit hit;
						Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
						// The ray reaches 200 units; when it hits nothing, target keeps its
						// previous position.
						if (Physics.Raycast(ray, out hit, 200)) 
						{
							target.transform.position = hit.point;
							vecDelta = target.transform.position;
							vecDelta.y = 0;
							target.transform.position = vecDelta;
						}
						
						targeter.transform.LookAt(target);
						myTransform.rotation = Quaternion.Lerp(transform.rotation, targeter.transform.rotation, Time.deltaTime * 15);
					}

					// Both buttons turn the character toward target, but only Fire1 sets isFiring;
					// releasing both clears it.
					if (Input.GetButton("Fire1") || Input.GetButton("Fire2"))
					{
						if (Input.GetButton("Fire1"))
						{
							isFiring = true;
						}
						
						targeter.transform.LookAt(target);
						myTransform.rotation = Quaternion.Lerp(transform.rotation, targeter.transform.rotation, Time.deltaTime * 15);
					}
					else
					{
						isFiring = false;
					}
			
                
            }
            else//jest touch
            {
                if (MDdata.Instance.cameraMode != "TPP")
                {

                    // In top-down touch, deflecting lookJoy both fires and aims. target is placed
                    // at the character's position offset by the stick's x and y on the ground
                    // plane.
                    if (lookJoy.position != new Vector2(0, 0))
                    {
                        isFiring = true;
                    
                        aimPosition = transform.position;
                        aimPosition.x += lookJoy.position.x;
                        aimPosition.z += lookJoy.position.y;
                        aimPosition.y = 0;
                        target.position = aimPosition;

                        targeter.transform.LookAt(target);
                        myTransform.rotation = Quaternion.Lerp(transform.rotation, targeter.transform.rotation, Time.deltaTime * 15);
                    }
                    else
                    {
                    isFiring = false;
                    
                        if (movement != new Vector3(0, 0, 0))
                        {
                            // movement still holds this tick's walk step, so multiplying it by 100
                            // puts the target far along the walking direction.
                            target.transform.localPosition = transform.position + movement * 100;
                        }
                        else
                        {
                            target.transform.localPosition = transform.position + transform.forward;
                        }
                        

                    targeter.transform.LookAt(target);
                    myTransform.rotation = Quaternion.Lerp(transform.rotation, targeter.transform.rotation, Time.deltaTime * 15);
                    }
                }
                else if (MDdata.Instance.cameraMode == "TPP")
                {
                	    if (lookPad.position != new Vector2 (0, 0))
                	    {
                	    aimPosition = transform.position;
                	    
                	    // The TPP aim point sits 10 units along the camera's forward, shifted
                	    // sideways by 30 times the pad's x.
                	    aimPosition += Camera.main.transform.forward * 10;
                	    aimPosition += Camera.main.transform.right * lookPad.position.x * 30;
                	    
                	    aimPosition.y = 0;
					  	
                	    target.position = aimPosition;
                	    
                	    targeter.transform.LookAt(target);
                    	// TPP turns use a factor of 5 instead of 15, so the character turns more
                    	// slowly than in the other modes.
                    	myTransform.rotation = Quaternion.Lerp(transform.rotation, targeter.transform.rotation, Time.deltaTime * 5);
                    	
                	    }
                	    else
                	    {
						if (movement != Vector3.zero)
                    	{
                            target.transform.localPosition = transform.position + transform.forward;
                        }

                    	targeter.transform.LookAt(target);
                    	myTransform.rotation = Quaternion.Lerp(transform.rotation, targeter.transform.rotation, Time.deltaTime * 5);
                	    }
                	    
                	    // In TPP touch, firing follows fireButton rather than the look pad.
                	    if (fireButton.Instance.isPressed)
                	    {
                		isFiring = true;
					    }
					    else
					    {
					    isFiring = false;
					    }
                }
                
            }
			
			
		//jump
			
			if (MDplatformAdjuster.Instance._gameType == gameType.Standalone)
			{
			// A jump cannot start while already jumping or while firing.
			if ((Input.GetButton("Jump"))&&(!isJumping)&&(!isFiring))
			{
				StartCoroutine(Jump());
            }
			}
			else if (jumpButton.Instance.isPressed)
			{
							if ((!isJumping)&&(!isFiring))
			{
				StartCoroutine(Jump());
            }
			}
			
			
			
		//animation states
		if (!isJumping)
		{
			// Clip speeds follow the sampled speed (0 to 1) times speedMultiplier.
			animation["walkSoundEvents"].speed = speed * speedMultiplier;
			
			
			if (!isFiring)
			{			
			
			playerPawn.animation["walk"].speed = speed * speedMultiplier;
			playerPawn.animation.CrossFade("walk", 0.1f);
			}
			
			if (isFiring)
			{
			playerPawn.animation["fireWalk"].speed = speed * speedMultiplier;		
			playerPawn.animation.CrossFade("fireWalk", 0.1f);
			}
			
			
			
			if ((speed <= 0.1f)&&(!isFiring))
			{
				isWalking = false;
				playerPawn.animation.CrossFade("idle", 0.1f);
			}
			
			if ((speed <= 0.1f)&&(isFiring))
			{
				isWalking = false;
				playerPawn.animation.CrossFade("fireIdle", 0.1f);
			}
			
			if (speed >= 0.1f)
			{
				isWalking = true;
				
			}
		}
		

			if (updatePosition <= 0)
			{			
				// Distance over 10 ticks is scaled by 10, capped at 1 and snapped to 0 below 0.01.
				// For example, 0.05 units gives 0.5.
				float movementDistance = Vector3.Distance(transform.position, lastPosition);
			
				latestSpeed = movementDistance * 10;//to apply destination function to anim speed - without scaling it by 10 it's totally wrong - lazily fixed v.0.2.13
			
			if (latestSpeed > 1)
			{
				latestSpeed = 1;
			}
			
			if (latestSpeed <= 0.01f)
			{
				latestSpeed = 0;
			}
			
			lastPosition = transform.position;
			
			updatePosition = 10;
			}
			
			// The counter is reset to 10 and then decremented in the same tick, so a sample is
			// taken every 10 ticks.
			updatePosition -= 1;
		
			speed = latestSpeed;
			
		
			
		//COG shit
			
			if (isJumping)
			{	
				// The collider must be a SphereCollider. While jumping, its centre follows the
				// COG's height plus 0.1.
				SphereCollider collider = gameObject.collider as SphereCollider;
				collider.center = new Vector3(0, COG.transform.position.y + 0.1f, 0);
			}


        // changingShadow is only true during the first half of the jump, so the shadow darkens and
        // then eases back.
        if ((changingShadow)&&(isJumping))
                {
                    blobShadow.material.color = Color.Lerp(blobShadow.material.color, shadowJump, Time.deltaTime * 5);
                }
                else
                {
                    blobShadow.material.color = Color.Lerp(blobShadow.material.color, basicShadowColor, Time.deltaTime * 5);
                }
		}
		}
				}
			}
	}
    
    
    void LateUpdate () 
	{

		  if (!fireSetup)
		{
		// Runs once and copies lookJoy's on-screen rectangle to the fire button; both objects need
		// a GUITexture.
		fire.gameObject.GetComponent<GUITexture>().pixelInset = lookJoy.gameObject.GetComponent<GUITexture>().pixelInset;
		fireSetup = true;		
		}
	}
	
	
	/// <summary>
	/// Timeline scaled by the jump clip's length: half the clip to the apex, a quarter to the
	/// landing effects and sound, then another quarter to idle. For example, a 1.2 s clip gives
	/// waits of 0.6, 0.3 and 0.3 s.
	/// </summary>
	IEnumerator Jump()
	{
        MDsoundPlayer.Instance.playSound(SFXjumpBegin, -1, null, false, false, 1);
		isWalking = false;
		isJumping = true;
		changingShadow = true;
		playerPawn.animation.CrossFade("jump", 0.1f);
		
		float halfAnimTime = playerPawn.animation["jump"].length * 0.5f;
		
		yield return new WaitForSeconds(halfAnimTime);
		
		changingShadow = false;
		
		yield return new WaitForSeconds(halfAnimTime * 0.5f);
		
		FXfallAnimation.animation.Play();
		
		// The landing burst emits at 120 and is switched back to 0 when the jump ends.
		FXfallParticle.emissionRate = 120;
		FXfallParticle.Play();

        MDsoundPlayer.Instance.playSound(SFXjumpEnd, -1, null, false, false, 1);
		
		yield return new WaitForSeconds(halfAnimTime * 0.5f);
		
		playerPawn.animation.CrossFade("idle", 0.1f);
		FXfallParticle.emissionRate = 0;
		isJumping = false;
	}
	
	void playWalkSound()
	{
	soundWalk.audio.Play();
	}
	
	public void off()
	{
		pause = true;
		
		playerPawn.animation.Stop();
		animation.Stop();
		
		// Pausing raises the camera to 4.23, and on sets it back to 2.
		Camera.main.GetComponent<MDcamera>().Yoffset = 4.23f;
        dmgTrigger.enabled = false;
        isFiring = false;
	}
	
	public void on()
	{
		pause = false;

		playerPawn.animation.Play();
		animation.Play();
		
		Camera.main.GetComponent<MDcamera>().Yoffset = 2;
        dmgTrigger.enabled = true;
	}
}
