/*
 * Lays menuElements out evenly on a circle around this object, then eases its rotation each
 * refresh tick toward desiredRotation, which setRotation aims at the element indexed by step.
 * Horizontal touch drags of more than 40 pixels change step by one and pass it to
 * MDcylinderMenu.setID. MDcarouselMenuElement and MDcarouselSwitch also write step and call
 * setRotation. While the carousel is 5 degrees or more from its goal, the background fades out and
 * rotator spins toward fastRotation; otherwise both ease back to baseColor and basicRotation.
 */
using System;
using UnityEngine;

[Serializable]
public class MDcarouselMenu : MonoBehaviour 
{
	public Transform[] menuElements;
	private float[] menuElementsRotations;
	private MDcarouselMenuElement[] menuElementsComponents;
	public bool touch0Busy = false;
	public bool touchAlreadyInUse = false;
	public float menuRadius = 3;

	private float angleStep;
	private bool isSetUp = false;

	public int step = 5;
	public Transform desiredRotation;

	private Vector2 latestTouchPosition;

	private bool touched = false;

	public Renderer blackBG;
	Color outColor = new Color(0,0,0,0);
	private Color baseColor;

	public float rotationSpeed = 1;
	public static MDcarouselMenu Instance;

	public simplyRotate rotator;
	public float basicRotation;
	public float fastRotation;
	
	private float counter;
	
	
	void Start () 
	{
		Instance = this;
		
		if (Screen.width > 480)
		{
		// Screens wider than 480 pixels get a quarter smaller radius, e.g. 3 becomes 2.25.
		menuRadius *= 0.75f;//wynik renderText jest parę razy bliższy na HD ze skalowaniem do stałej dla wszystkich szerokosci ekranow ( stąd kurs na 480x320 w golden param)
		}
		
		baseColor = blackBG.material.color;

		menuElementsRotations = new float[menuElements.Length];
		menuElementsComponents = new MDcarouselMenuElement[menuElements.Length];


		// Each element gets an equal slice of the circle: with 6 elements angleStep is 60, and
		// they sit at 0, 60, …, 300 degrees.
		angleStep = 360f/menuElements.Length;
		float angle = 0;

		int index = 0;

		foreach (Transform Element in menuElements)
		{
			// Rotating first and then translating along local z pushes each element out along its
			// own angle by menuRadius.
			Element.Rotate(0, angle, 0);
			Element.Translate(0, 0, menuRadius);

			menuElementsRotations[index] = angle;
			menuElementsComponents[index] = Element.gameObject.GetComponent<MDcarouselMenuElement>();
			angle += angleStep;
			index ++;

			// This message is what lets MDcarouselMenuElement.FixedUpdate start working.
			// SendMessage is called without DontRequireReceiver, so each element needs a setup
			// receiver.
			Element.gameObject.SendMessage("setup");
		}

		// desiredRotation and the selected flags are set before isSetUp lets Update run.
		setRotation();

		isSetUp = true;
	}
	

	void Update () 
	{
		counter += Time.deltaTime;
			if (counter >= MDapplication.Instance.appRefreshRate) 
			{	
				while (counter >= MDapplication.Instance.appRefreshRate)
				{
					counter-= MDapplication.Instance.appRefreshRate;
			
					if (isSetUp)
					{

						transform.rotation = Quaternion.Lerp(transform.rotation, desiredRotation.rotation, Time.deltaTime * rotationSpeed);

						float outspeed = 0;


						// The background fade and the spin-up both key off the remaining angle, so
						// they reverse as the carousel settles within 5 degrees.
						if (Quaternion.Angle(transform.rotation, desiredRotation.rotation) >= 5)
						{
							blackBG.material.color = Color.Lerp(blackBG.material.color, outColor,Time.deltaTime * 5);
							outspeed = Mathf.Lerp(rotator.internalZspeed, fastRotation , Time.deltaTime * 10);
							rotator.setInternal(false, false, true, new Vector3(0,0,outspeed));
						}
						else
						{
							blackBG.material.color = Color.Lerp(blackBG.material.color, baseColor, Time.deltaTime * 1);
							outspeed = Mathf.Lerp(rotator.internalZspeed, basicRotation, Time.deltaTime * 10);
							rotator.setInternal(false, false, true, new Vector3(0,0,outspeed));
						}


						if ((Input.touchCount == 1)&&(touchAlreadyInUse == false))
						{
							Vector2 touchPosition = Input.touches[0].position;

							if (!touched)
							{
								touched = true;
								latestTouchPosition = touchPosition;//ustawiamy pozycje ostatniego tacha tylko raz, na poczatku dotyku
							}
							
							// latestTouchPosition moves to the current touch after each step, so a
							// long drag steps again every further 40 pixels.
							if (touchPosition.x > latestTouchPosition.x + 40)
							{
								touch0Busy = true;
								step -= 1;
								
								// Going back from 3 gives 2, which is set back to 3, and going
								// back from 4 gives 3.
								if ((step == 1)||(step == 2))
								{
									step = 3;
								}
								

								setRotation();
								
								MDcylinderMenu.Instance.setID(step);
								
								latestTouchPosition = touchPosition;
							}
							else if (touchPosition.x < latestTouchPosition.x - 40)
							{
								touch0Busy = true;
								step += 1;
								
								if ((step == 1)||(step == 2))
								{
									// Going forward from 0 gives 1; from 1 it gives 2, which is
									// set back to 1.
									step = 1;
								}
								
								setRotation();
								
								MDcylinderMenu.Instance.setID(step);
								
								latestTouchPosition = touchPosition;
							}

							
						}
						else
						{
							latestTouchPosition = new Vector2(Screen.width / 2, Screen.height / 2);//po dotknieciu ekranu wracamy do centrum(zeby menu mozna bylo od razu przewinac ponownie), warunek resetuje flage ponownego przeniesienia latesttouchposition na styk z centrum x ekranu
							touched = false;
							touch0Busy = false;
						}

					}
				}
			}
	}



	/// <summary>
	/// Sets desiredRotation to a yaw of -(element angle + angleStep * Length / 2), which is the
	/// element angle plus 180. This puts the chosen element at 180 degrees around the carousel. For
	/// example, with 6 elements, step 2 (at 120 degrees) gives a yaw of -300.
	/// </summary>
	public void setRotation()
	{
		// Only -1 and values past the last index are wrapped; any other out-of-range step would
		// index past the arrays.
		if (step == -1)
		{
		step = menuElements.Length - 1;
		}
		if (step > menuElements.Length - 1)
		{
		step = 0;
		}


		desiredRotation.rotation = Quaternion.identity;
		desiredRotation.Rotate(0 ,- (menuElementsRotations[step] + (angleStep * (0.5f * menuElements.Length))),0);

		foreach (MDcarouselMenuElement EachMenu in menuElementsComponents)
		{
			// Clearing every flag first leaves exactly one element selected.
			EachMenu.selected = false;
		}

		menuElementsComponents[step].selected = true;
	}

}
