/*
 * Loading-screen script. It keeps itself through the scene change, frees unused assets and saves
 * MDdata, waits one second, then loads MDdata.levelToLoad asynchronously, scaling statusBar as the
 * load progresses and destroying itself when done.
 */
using UnityEngine;
using System.Collections;

public class MDsceneLoader : MonoBehaviour {
	
	AsyncOperation async = null;
	public Transform statusBar;
	public GameObject menuStripes;

	//----------------------------------------------
	IEnumerator Start () 
	{
		// Keeps this object alive through the async load so the coroutine can finish and destroy
		// it.
		DontDestroyOnLoad(this);
		
		if (Screen.width > 480)
		{
			Vector3 cameraPosition = Camera.main.transform.position;
			cameraPosition.z = -1.741001f;
			Camera.main.transform.position = cameraPosition;

			menuStripes.transform.localScale *= 1.5f;
		}
		
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		MDdata.Instance.storeData();
		
		yield return new WaitForSeconds(1.0f);
	
		if (async == null)
		{
			async = Application.LoadLevelAsync(MDdata.Instance.levelToLoad); 
		}
		

		yield return async;
		
		Debug.Log("Loading complete!");
		
		Destroy(gameObject);
	}//end Start
		
	//---------------------------
	void Update () 
	{
		if (async != null)
		{
			// The bar width is progress plus 0.1, so it starts at 0.1 rather than zero.
			statusBar.localScale = new Vector3(async.progress + 0.1f, 0.1f, 0.1f);
		}
	}//end Update
}//end MDsceneLoader
