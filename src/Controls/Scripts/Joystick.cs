/*
 * Tracks one finger as a virtual stick. The first touch that begins inside the GUITexture's pixel
 * rect claims it, and each frame that finger's offset from the rect's centre, divided by half the
 * width or height, becomes position, clamped to -1..1 on each axis. When the finger ends, vanishes
 * or the component is disabled, the claim and position reset.
 */
using UnityEngine;

/*
	Joystick: a virtual stick drawn by a GUITexture; the finger that begins a touch inside it holds it
*/
[System.Serializable]
public class Joystick : MonoBehaviour {
	
	public Vector2 position;
	
	private Rect touchZone;
	private int fingerId = -1;
	private GUITexture gui;
	
	void Start()
	{
		Setup();
	}
	
	public void Setup()
	{
		gui = gameObject.GetComponent<GUITexture>();
		touchZone = gui.pixelInset;
	}
	
	public void resetOffset()
	{
		fingerId = -1;
		position = Vector2.zero;
	}
	
	void Update()
	{
		bool held = false;
		foreach(Touch touch in Input.touches)
		{
			if(fingerId == -1 && touch.phase == TouchPhase.Began && touchZone.Contains(touch.position))
			{
				fingerId = touch.fingerId;
			}
			if(touch.fingerId != fingerId)
			{
				continue;
			}
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				break;
			}
			held = true;
			Vector2 center = touchZone.center;
			position.x = Mathf.Clamp((touch.position.x - center.x) / (touchZone.width * 0.5f), -1, 1);
			position.y = Mathf.Clamp((touch.position.y - center.y) / (touchZone.height * 0.5f), -1, 1);
		}
		
		if(!held)
		{
			resetOffset();
		}
	}
	
	void OnDisable()
	{
		resetOffset();
	}
}
