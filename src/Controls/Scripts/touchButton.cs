using UnityEngine;

/*
	touchButton: pressed while a touch lies inside its GUITexture and it is enabled
*/
public class touchButton : MonoBehaviour {
	
	public bool isPressed = false;
	
	void Update()
	{
		isPressed = false;
		Rect zone = gameObject.GetComponent<GUITexture>().pixelInset;
		foreach(Touch touch in Input.touches)
		{
			if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && zone.Contains(touch.position))
			{
				isPressed = true;
			}
		}
	}
	
	void OnDisable()
	{
		isPressed = false;
	}
}
