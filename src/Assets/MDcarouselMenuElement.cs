/*
 * Turns a carousel item to face the main camera. It fades its child renderer "active" toward full
 * or zero alpha by its selected flag and sets its particle emitter to 10 or 0. It stays inert
 * until MDcarouselMenu sends setup. A tap or mouse click makes it the carousel's step and passes
 * its ID to MDcylinderMenu, unless available is false.
 */
using UnityEngine;
	
public class MDcarouselMenuElement : MonoBehaviour {

	public int ID;
	public ParticleSystem emitter;
	
	public MDcarouselMenu menu;
	
	public bool selected = false;
	
	private Transform mainCam;
	
	public bool available = true;
	private bool isSetUp = false;

	private Renderer active;

	
	void Start () 
	{
		mainCam = Camera.main.transform;
	}
	


	void FixedUpdate () 
	{
		
		if (isSetUp)
		{
		if (active == null)
		{
			// The child named "active" is looked up lazily on the first set-up tick and must exist
			// with a Renderer.
			active = transform.Find("active").GetComponent<Renderer>();
		}
		
		
		transform.LookAt(mainCam.position);
		
		Color alpha = Color.white;
		
		
		if (selected)
		{
			alpha.a = 1;
			
			// Each physics step moves the alpha a fraction Time.deltaTime * 2 of the way toward 1
			// or 0.
			active.material.color = Color.Lerp(active.material.color, alpha, Time.deltaTime * 2);
			
			
			if (emitter != null)
			{
				emitter.emissionRate = 10;
			}
		}
		else
		{
			alpha.a = 0;
			
			active.material.color = Color.Lerp(active.material.color, alpha, Time.deltaTime * 2);
			
			if (emitter != null)
			{
				emitter.emissionRate = 0;
			}
			
		}

		}
		
	}
	

	public void setup()
	{
		isSetUp = true;
	}

	void tap()
	{
		if (available)
		{
			if (menu != null)
			{
				menu.step = ID;
				menu.setRotation();
											
				MDcylinderMenu.Instance.setID(ID);
			}
		}
		
	}
	
	void OnMouseDown ()
	{
		if (available)
		{
			if (menu != null)
			{
				menu.step = ID;
				menu.setRotation();
						
				MDcylinderMenu.Instance.setID(ID);
			}
		}
		
	}

}
