/*
 * Button that steps the carousel one forward or back when tapped. It flashes its "active" child
 * white, and FixedUpdate fades it back to transparent white.
 */
using System;
using UnityEngine;
	
[Serializable]
public class MDcarouselSwitch : MonoBehaviour 
{
	public bool nextButton = true;
	
	public MDcarouselMenu menu;
	private Renderer active;
	
	private Color desiredColor;

	void Start () 
	{
		active = transform.Find("active").GetComponent<Renderer>();
		desiredColor = Color.white;
		desiredColor.a = 0;
	}
	

	void FixedUpdate () 
	{
		if (active != null)
		{
			active.material.color = Color.Lerp(active.material.color, desiredColor, Time.deltaTime * 4);
		}
		
	}
	
	void tap()
	{
			
			if (nextButton == true)
			{
			menu.step += 1;
				// Same step-2 skip as the carousel's swipe: next from 1 stays at 1, and previous
				// from 3 stays at 3.
				if (menu.step == 2)										
				{
				menu.step = 1;
				}
			}
			else if (nextButton == false)
			{
			menu.step -= 1;
				if (menu.step == 2)
				{
				menu.step = 3;
				}
			}

        // SendMessage runs setRotation immediately, so step is already wrapped before setID reads
        // it.
        menu.gameObject.SendMessage("setRotation");
		
		MDcylinderMenu.Instance.setID(menu.step);
		active.material.color = Color.white;

	}
	
}
