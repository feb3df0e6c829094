/*
 * Moves the camera toward a target position once per refresh interval taken from MDapplication,
 * picking the target by MDdata.cameraMode. In "dynamic" mode it heads for camTarget while the
 * observed joystick is off-centre and for the character otherwise. Other non-"TPP" modes always
 * track the character at height Yoffset and Zoffset behind. "TPP" sits one unit to the character's
 * right and looks at camTarget. Objects named camTarget and character must exist when Start runs.
 */
using UnityEngine;


public class MDcamera : MonoBehaviour 
{

	private Transform lookat;
	private Transform myTransform;
	private Transform character;

	public float lerpSpeed = 10;
	public Joystick joyToObserve;//ustawione w prefabie, nie polegaj na defaultowej wartosci

	public float Yoffset = 2;
	public float Zoffset = 0.8f;

	void Start () 
	{
		myTransform = gameObject.transform;

		lookat = GameObject.Find("camTarget").transform;
		character = GameObject.Find("character").transform;
	}
	

	private float counter;
	void Update () 
	{
		counter += Time.deltaTime;
			if (counter >= MDapplication.Instance.appRefreshRate) 
			{	
				// One pass runs per elapsed refresh interval, so after a long frame the lerp is
				// applied several times, each with the same Time.deltaTime.
				while (counter >= MDapplication.Instance.appRefreshRate)
				{
					counter-= MDapplication.Instance.appRefreshRate;

		if (MDdata.Instance.cameraMode != "TPP")
		{
			if (MDdata.Instance.cameraMode == "dynamic")
			{
						if (joyToObserve.position.x != 0 || joyToObserve.position.y != 0)
						{
							
							Vector3 desiredPosition = lookat.position; 
							// Height is absolute rather than relative to the target;
							// MDcharacterController.off and on switch Yoffset between 4.23 and 2.
							desiredPosition.y = Yoffset;
							desiredPosition.z -= Zoffset;
							// The lerp factor is Time.deltaTime * lerpSpeed: at 30 fps with
							// lerpSpeed 10, each pass covers about a third of the remaining
							// distance.
							Vector3 lerpMovePosition = Vector3.Lerp(myTransform.position, desiredPosition, Time.deltaTime * lerpSpeed);
							myTransform.position = lerpMovePosition;
						}
						else
						{
							Vector3 desiredPosition = character.position; 
							desiredPosition.y = Yoffset;
							desiredPosition.z -= Zoffset;
							Vector3 lerpMovePosition = Vector3.Lerp(myTransform.position, desiredPosition, Time.deltaTime * lerpSpeed);
							myTransform.position = lerpMovePosition;
						}
			}
			else
			{
						Vector3 desiredPosition = character.position; 
						desiredPosition.y = Yoffset;
						desiredPosition.z -= Zoffset;
						Vector3 lerpMovePosition = Vector3.Lerp(myTransform.position, desiredPosition, Time.deltaTime * lerpSpeed);
						myTransform.position = lerpMovePosition;
			}
		}
		else if (MDdata.Instance.cameraMode == "TPP")
		{
						Vector3 desiredPosition = character.position; 
						desiredPosition.y = Yoffset;
						desiredPosition += character.right;
						Vector3 lerpMovePosition = Vector3.Lerp(myTransform.position, desiredPosition, Time.deltaTime * lerpSpeed);
						myTransform.position = lerpMovePosition;
			myTransform.LookAt(lookat);
		}
	
				}
			}

	}
}
