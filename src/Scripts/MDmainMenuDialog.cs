/*
 * Slides a menu dialog between its starting position and dissmisedPosition. show and hide set the
 * title and body text and the showDialog flag; Update then eases the transform toward the matching
 * position each frame, giving a smooth slide in or out. Instance refers to the most recently
 * started copy.
 */
using UnityEngine;
using GALRARIX;

[System.Serializable]
public class MDmainMenuDialog : MonoBehaviour {
	
	public static MDmainMenuDialog Instance;
	
	public TextMesh titleText;
	public TextMesh textText;
	
	public bool showDialog;
	public Vector3 dissmisedPosition;
	private Vector3 basicPosition;
	
	public GameObject confirmButton;
	public GameObject cancelButton;
	public GameObject nameButton;
	
	public MDpnameTextField textField;
	
	// Use this for initialization
	void Start () {
		Instance = this;
		basicPosition = transform.position; 
	}
	
	// Update is called once per frame
	void Update () {
		if(showDialog){
			transform.position = Vector3.Lerp(transform.position, 
					basicPosition, Time.deltaTime * 10f);
		} else {
			transform.position = Vector3.Lerp(transform.position,
					dissmisedPosition, Time.deltaTime * 10f);
		}
	}
	
	public void show(string title, string text){
		titleText.text = title;
		textText.text = text;
		showDialog = true; 
	}
	
	public void hide(string title, string text){
		titleText.text = title;
		textText.text = text;
		showDialog = false;
	}
}
