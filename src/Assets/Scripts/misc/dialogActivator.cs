/*
 * Starts the linked staticNPC's dialog when this object's collider is clicked.
 */
using UnityEngine;

public class dialogActivator : MonoBehaviour {
	
	public staticNPC dialog;
	
	void OnMouseDown()
	{
		dialog.beginDialog();
	}
}
