using UnityEngine;

/*
	fireButton: the touch button the character controller reads
*/
public class fireButton : touchButton {
	
	public static fireButton Instance;
	
	void Awake()
	{
		Instance = this;
	}
}
