using UnityEngine;

/*
	jumpButton: the touch button the character controller reads
*/
public class jumpButton : touchButton {
	
	public static jumpButton Instance;
	
	void Awake()
	{
		Instance = this;
	}
}
