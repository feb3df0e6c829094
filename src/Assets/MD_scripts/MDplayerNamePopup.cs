/*
 * On start, opens the name-entry dialog if MDdata still holds the "NULL" player name.
 */
using UnityEngine;
using GALRARIX;

public class MDplayerNamePopup : MonoBehaviour {
	
	//-------------------------------------------------------------------------------
	void Start()
	{
		if (!MDmainMenuFunctions.checkPlayerName())
		{
			MDmainMenuFunctions.askForPlayerName();
		}

	}//end Start

}//end MDplayerNamePopup
