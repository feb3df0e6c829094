/*
 * Draws an OnGUI text field over this object's GUITexture inset, limited to 15 characters. The
 * typed text stays in tempPlayerName until MDmainMenuFunctions.setPlayerName reads it.
 */
using UnityEngine;


public class MDpnameTextField : MonoBehaviour {
	
	public static MDpnameTextField Instance;

	public string tempPlayerName = "Name";
	
	private Rect ourRect;
	public GUISkin skin;
	
	//-------------------------------
	void Start() 
	{
		Instance = this;
		ourRect = gameObject.GetComponent<GUITexture>().pixelInset;
	}
	
	//----------------------------
	void OnGUI() 
	{
		GUI.skin = skin;
		tempPlayerName = GUI.TextField(ourRect, tempPlayerName, 15);
	}	
	
}//end MDpnameTextField
