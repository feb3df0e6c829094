/*
 * Keeps one persistent game-state object that loads settings, high scores, unlock flags and skin
 * choices from PlayerPrefs at startup, holds them in public fields for other scripts, and writes
 * them all back. Start creates any missing key from the field's default, keeps the object alive
 * across scene loads, publishes it through Instance, and after three seconds moves on to the main
 * menu. Other scripts change fields directly or through setCamera, setDifficulty, setSkin and
 * addRecord. storeData persists everything; it runs after a new high score, on disable and on
 * quit. The multiplayer callbacks only toggle isMultiplayer.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MDdata : MonoBehaviour {
	public string playerName = "Player Name";
	/// <summary>
	/// Assigned in Start, so components that read shared state through it need this object's Start
	/// to have run first.
	/// </summary>
	public static MDdata Instance;
	/// <summary>
	/// High scores kept sorted from highest to lowest by addRecord, allocated in Start with
	/// maxRecords slots and mirrored to the keys record0, record1 and so on.
	/// </summary>
	private int[] records;
	/// <summary>
	/// Sizes both the records array and the set of record keys; printRecords reads five fixed
	/// slots, so this must be at least 5.
	/// </summary>
	public int maxRecords = 5;
	public string language = "ENG";
	/// <summary>
	/// Level unlock flags, each stored in PlayerPrefs under its own field name as 1 or 0.
	/// </summary>
	public bool lvl01=false;
	public bool lvl02=false;
	public bool lvl03=false;
	public bool lvl04=false;
	public bool lvl05=false;
	public bool lvl06=false;
	public bool lvl07=false;
	public bool lvl08=false;
	public bool lvl09=false;
	public bool lvl10=false;
	/// <summary>
	/// A second set of unlock flags stored the same way; ane1, like lvl01, is forced to true in
	/// Start.
	/// </summary>
	public bool ane1=false;
	public bool ane2=false;
	public bool ane3=false;
	public bool ane4=false;
	public bool ane5=false;
	public bool ane6=false;
	/// <summary>
	/// Achievement flags, persisted as 1 or 0 under the same key names.
	/// </summary>
	public bool ach01=false;
	public bool ach02=false;
	public bool ach03=false;
	public bool ach04=false;
	public bool ach05=false;
	public bool ach06=false;
	public bool ach07=false;
	public bool ach08=false;
	public bool ach09=false;
	/// <summary>
	/// Volumes are kept on a 0 to 100 scale by clampVolumes.
	/// </summary>
	public int musicVolume=70;
	public int sfxVolume=70;
	/// <summary>
	/// Holds "static", "dynamic" or "TPP"; cameraModeIterator holds the matching index 0, 1 or 2,
	/// and setCamera keeps the two in step.
	/// </summary>
	public string cameraMode="TPP";
	private int cameraModeIterator=0;
	/// <summary>
	/// Holds "easy", "normal" or "hard", with difficultyIterator as its index 0, 1 or 2.
	/// </summary>
	public string difficulty="normal";
	private int difficultyIterator=1;
	
	public string currentLevel;
	public string levelToLoad;
	
	public bool pause=false;
	
	public bool isMultiplayer;
	public bool isServer;
	
	/// <summary>
	/// When true, Start deletes every PlayerPrefs key first, so every value below falls back to its
	/// field default and is written out again.
	/// </summary>
	public bool resetStates=false;
	
	/// <summary>
	/// Index of the chosen skin, persisted under "currentSkin" and read by the customize screen.
	/// </summary>
	public int currentSkin = 0;
	/// <summary>
	/// skin0 is owned from the start: its key is created as 1, while the other skin keys start at
	/// 0.
	/// </summary>
	public bool skin0 = true;
	public bool skin1 = false;
	public bool skin2 = false;
	public bool skin3 = false;
	public bool skin4 = false;
	public bool skin5 = false;
	public bool skin6 = false;
	public bool skin7 = false;
	
	void Start () {
		if(resetStates)
			PlayerPrefs.DeleteAll();
		
		// Each setting follows one rule: a missing key is created from the field's current value,
		// and an existing key overwrites the field.
		if(!PlayerPrefs.HasKey("musicVolume"))
			PlayerPrefs.SetInt("musicVolume",musicVolume);
		else
			musicVolume=PlayerPrefs.GetInt("musicVolume");	
		
		if(!PlayerPrefs.HasKey("sfxVolume"))
			PlayerPrefs.SetInt("sfxVolume",sfxVolume);
		else
			sfxVolume=PlayerPrefs.GetInt("sfxVolume");	
		
		if(!PlayerPrefs.HasKey("cameraMode"))
			PlayerPrefs.SetString("cameraMode",cameraMode);
		else
			cameraMode=PlayerPrefs.GetString("cameraMode");
		
		if(!PlayerPrefs.HasKey("difficulty"))
			PlayerPrefs.SetString("difficulty",difficulty);
		else
			difficulty=PlayerPrefs.GetString("difficulty");		
		
		// Rebuilds the index from the loaded string; an unrecognized string leaves the index at
		// its initial value (0 for camera, 1 for difficulty) while the string itself is kept.
		if(cameraMode=="static") cameraModeIterator=0;
		if(cameraMode=="dynamic") cameraModeIterator=1;
		if(cameraMode=="TPP") cameraModeIterator=2;
		
		if(difficulty=="easy") difficultyIterator=0;
		if(difficulty=="normal") difficultyIterator=1;
		if(difficulty=="hard") difficultyIterator=2;
		
		GameCenterBinding.authenticateLocalPlayer();
		
		// Keeps this object across the scene change made by gameIntro, so Instance stays valid in
		// later scenes.
		DontDestroyOnLoad (gameObject);
		
		Instance = this;
		if(!PlayerPrefs.HasKey("playerName"))
			PlayerPrefs.SetString("playerName",playerName);
		else
			playerName=PlayerPrefs.GetString("playerName");	
		
		// Allocated before the loop, so a slot whose key is missing stays 0.
		records = new int[maxRecords];
		
		//read high scores
		for(int i=0; i<=maxRecords-1; i++){
			if(!PlayerPrefs.HasKey("record"+i))
				PlayerPrefs.SetInt("record"+i,0);
			else
				records[i]=PlayerPrefs.GetInt("record"+i);
		}
		
		//unlock the first level
		lvl01=true;
		// These two flags are set true on every start instead of being read from PlayerPrefs.
		ane1=true;
		
		//check for progression
		if(!PlayerPrefs.HasKey("lvl02"))
			PlayerPrefs.SetInt("lvl02",0);
		else if(PlayerPrefs.GetInt("lvl02") == 0)
			lvl02 = false;
		else
			lvl02 = true;
		
		//check for progression
		if(!PlayerPrefs.HasKey("lvl03"))
			PlayerPrefs.SetInt("lvl03",0);
		else if(PlayerPrefs.GetInt("lvl03") == 0)
			lvl03 = false;
		else
			lvl03 = true;
		
		//check for progression
		if(!PlayerPrefs.HasKey("lvl04"))
			PlayerPrefs.SetInt("lvl04",0);
		else if(PlayerPrefs.GetInt("lvl04") == 0)
			lvl04 = false;
		else
			lvl04 = true;
		
		//check for progression
		if(!PlayerPrefs.HasKey("lvl05"))
			PlayerPrefs.SetInt("lvl05",0);
		else if(PlayerPrefs.GetInt("lvl05") == 0)
			lvl05 = false;
		else
			lvl05 = true;
		
		//check for progression
		if(!PlayerPrefs.HasKey("lvl06"))
			PlayerPrefs.SetInt("lvl06",0);
		else if(PlayerPrefs.GetInt("lvl06") == 0)
			lvl06 = false;
		else
			lvl06 = true;
		
		//check for progression
		if(!PlayerPrefs.HasKey("lvl07"))
			PlayerPrefs.SetInt("lvl07",0);
		else if(PlayerPrefs.GetInt("lvl07") == 0)
			lvl07 = false;
		else
			lvl07 = true;
		
		//check for progression
		if(!PlayerPrefs.HasKey("lvl08"))
			PlayerPrefs.SetInt("lvl08",0);
		else if(PlayerPrefs.GetInt("lvl08") == 0)
			lvl08 = false;
		else
			lvl08 = true;
		
		//check for progression
		if(!PlayerPrefs.HasKey("lvl09"))
			PlayerPrefs.SetInt("lvl09",0);
		else if(PlayerPrefs.GetInt("lvl09") == 0)
			lvl09 = false;
		else
			lvl09 = true;
		
		//check for progression
		if(!PlayerPrefs.HasKey("lvl10"))
			PlayerPrefs.SetInt("lvl10",0);
		else if(PlayerPrefs.GetInt("lvl10") == 0)
			lvl10 = false;
		else
			lvl10 = true;
		
		
		// Stored flags read 0 as false and any other value as true; a missing key is written as 0
		// and the field keeps whatever value it already had.
		if(!PlayerPrefs.HasKey("ane2"))
			PlayerPrefs.SetInt("ane2",0);
		else if(PlayerPrefs.GetInt("ane2") == 0)
			ane2 = false;
		else
			ane2 = true;	
		
		if(!PlayerPrefs.HasKey("ane3"))
			PlayerPrefs.SetInt("ane3",0);
		else if(PlayerPrefs.GetInt("ane3") == 0)
			ane3 = false;
		else
			ane3 = true;	
		
		if(!PlayerPrefs.HasKey("ane4"))
			PlayerPrefs.SetInt("ane4",0);
		else if(PlayerPrefs.GetInt("ane4") == 0)
			ane4 = false;
		else
			ane4 = true;	
		
		if(!PlayerPrefs.HasKey("ane5"))
			PlayerPrefs.SetInt("ane5",0);
		else if(PlayerPrefs.GetInt("ane5") == 0)
			ane5 = false;
		else
			ane5 = true;	
		
		if(!PlayerPrefs.HasKey("ane6"))
			PlayerPrefs.SetInt("ane6",0);
		else if(PlayerPrefs.GetInt("ane6") == 0)
			ane6 = false;
		else
			ane6 = true;	

		
		//////////ACHIVEMENTS
		if(!PlayerPrefs.HasKey("ach01"))
			PlayerPrefs.SetInt("ach01",0);
		else if(PlayerPrefs.GetInt("ach01") == 0)
			ach01 = false;
		else
			ach01 = true;
		
		if(!PlayerPrefs.HasKey("ach02"))
			PlayerPrefs.SetInt("ach02",0);
		else if(PlayerPrefs.GetInt("ach02") == 0)
			ach02 = false;
		else
			ach02 = true;
		
		if(!PlayerPrefs.HasKey("ach03"))
			PlayerPrefs.SetInt("ach03",0);
		else if(PlayerPrefs.GetInt("ach03") == 0)
			ach03 = false;
		else
			ach03 = true;
		
		if(!PlayerPrefs.HasKey("ach04"))
			PlayerPrefs.SetInt("ach04",0);
		else if(PlayerPrefs.GetInt("ach04") == 0)
			ach04 = false;
		else
			ach04 = true;
		
		if(!PlayerPrefs.HasKey("ach05"))
			PlayerPrefs.SetInt("ach05",0);
		else if(PlayerPrefs.GetInt("ach05") == 0)
			ach05 = false;
		else
			ach05 = true;
		
		if(!PlayerPrefs.HasKey("ach06"))
			PlayerPrefs.SetInt("ach06",0);
		else if(PlayerPrefs.GetInt("ach06") == 0)
			ach06 = false;
		else
			ach06 = true;
		
		if(!PlayerPrefs.HasKey("ach07"))
			PlayerPrefs.SetInt("ach07",0);
		else if(PlayerPrefs.GetInt("ach07") == 0)
			ach07 = false;
		else
			ach07 = true;
		
		if(!PlayerPrefs.HasKey("ach08"))
			PlayerPrefs.SetInt("ach08",0);
		else if(PlayerPrefs.GetInt("ach08") == 0)
			ach08 = false;
		else
			ach08 = true;

		if(!PlayerPrefs.HasKey("ach09"))
			PlayerPrefs.SetInt("ach09",0);
		else if(PlayerPrefs.GetInt("ach09") == 0)
			ach09 = false;
		else
			ach09 = true;

		
		////////SKINS

		if(!PlayerPrefs.HasKey("skin0"))
			PlayerPrefs.SetInt("skin0",1);
		else if(PlayerPrefs.GetInt("skin0") == 0)
			skin0 = false;
		else
			skin0 = true;

		// Skin ownership uses the same 0 or non-zero rule as the unlock flags.
		if(!PlayerPrefs.HasKey("skin1"))
			PlayerPrefs.SetInt("skin1",0);
		else if(PlayerPrefs.GetInt("skin1") == 0)
			skin1 = false;
		else
			skin1 = true;

		if(!PlayerPrefs.HasKey("skin2"))
			PlayerPrefs.SetInt("skin2",0);
		else if(PlayerPrefs.GetInt("skin2") == 0)
			skin2 = false;
		else
			skin2 = true;

		if(!PlayerPrefs.HasKey("skin3"))
			PlayerPrefs.SetInt("skin3",0);
		else if(PlayerPrefs.GetInt("skin3") == 0)
			skin3 = false;
		else
			skin3 = true;

		if(!PlayerPrefs.HasKey("skin4"))
			PlayerPrefs.SetInt("skin4",0);
		else if(PlayerPrefs.GetInt("skin4") == 0)
			skin4 = false;
		else
			skin4 = true;

		if(!PlayerPrefs.HasKey("skin5"))
			PlayerPrefs.SetInt("skin5",0);
		else if(PlayerPrefs.GetInt("skin5") == 0)
			skin5 = false;
		else
			skin5 = true;

		if(!PlayerPrefs.HasKey("skin6"))
			PlayerPrefs.SetInt("skin6",0);
		else if(PlayerPrefs.GetInt("skin6") == 0)
			skin6 = false;
		else
			skin6 = true;

		if(!PlayerPrefs.HasKey("skin7"))
			PlayerPrefs.SetInt("skin7",0);
		else if(PlayerPrefs.GetInt("skin7") == 0)
			skin7 = false;
		else
			skin7 = true;

		// Unlike the flags, a missing currentSkin key is not created here; storeData writes it
		// first.
		if(PlayerPrefs.HasKey("currentSkin"))
			currentSkin=PlayerPrefs.GetInt("currentSkin");
		
		
		//done loading achivements
		Debug.Log("Loaded records: "+string.Join(", ", System.Array.ConvertAll(records, r => r.ToString())));
		
		//works on networking
		GameCenterMultiplayerManager.playerConnected += playerConnected;
		GameCenterMultiplayerManager.playerDisconnected += playerDisconnected;
		
		// Runs last so that all data is loaded before the menu scene is requested.
		StartCoroutine(gameIntro());
		
	}
	
	/// <summary>
	/// Waits three seconds of scaled game time, then names "MainMenu" as the target before asking
	/// for it to be loaded.
	/// </summary>
	IEnumerator gameIntro(){
		yield return new WaitForSeconds(3.0f);
		GALRARIX.MDmainMenuFunctions.setTargetLevel("MainMenu");
		GALRARIX.MDmainMenuFunctions.loadTargetLevel();
	}
	
	/// <summary>
	/// Needs records from Start. For example {50,40,30,20,10} with newScore 25 puts 25 in the last
	/// slot, and the sort gives {50,40,30,25,20}; a score of 5 leaves the table and the saved data
	/// untouched.
	/// </summary>
	public void addRecord(int newScore){
		bool enter = false;
		//insert new record
		if(records[maxRecords-1]<=newScore){
			records[maxRecords-1]=newScore;
			enter=true;
		}
		//sort records
		if(enter){
			// Selection sort: each pass finds the largest remaining value (>= picks the later of
			// equal values), copies it to finalRecords[j] and zeroes its slot so it is not picked
			// again; zero is both the search start and the taken marker, so scores are expected to
			// be non-negative.
			int min=0;
			int iter=-1;
			int[] finalRecords;
			finalRecords=new int[maxRecords];
			for(int j=0; j<=maxRecords-1;j++){
				for(int i=0; i<=maxRecords-1; i++){
					if(records[i]>=min){
						min=records[i];
						iter=i;
					}
				}
				finalRecords[j]=records[iter];
				records[iter]=0;
				
				min=0;
				iter=-1;
			}
			for(int i=0; i<=maxRecords-1; i++)
				records[i]=finalRecords[i];
			
			Debug.Log("Sorted scores :" +string.Join(", ", System.Array.ConvertAll(records, r => r.ToString())));
			
			// Saving happens only when the table changed.
			storeData();
		}
	}
	
	/// <summary>
	/// Writes every in-memory field back to PlayerPrefs, so whatever other scripts set directly is
	/// persisted on the next call.
	/// </summary>
	public void storeData(){
		PlayerPrefs.SetString("playerName",playerName);
		for(int i=0; i<=maxRecords-1; i++)
			PlayerPrefs.SetInt("record"+i,records[i]);	
		PlayerPrefs.SetInt("musicVolume",musicVolume);
		PlayerPrefs.SetInt("sfxVolume",sfxVolume);
		
		PlayerPrefs.SetString("cameraMode",cameraMode);
		PlayerPrefs.SetString("difficulty",difficulty);
		
		// Flags are stored as 1 for true and 0 for false, which Start reads back as non-zero
		// meaning true.
		if(lvl01) PlayerPrefs.SetInt("lvl01",1);
			else PlayerPrefs.SetInt("lvl01",0);
		
		if(lvl02) PlayerPrefs.SetInt("lvl02",1);
		else PlayerPrefs.SetInt("lvl02",0);
		
		if(lvl03) PlayerPrefs.SetInt("lvl03",1);
		else PlayerPrefs.SetInt("lvl03",0);
		
		if(lvl04) PlayerPrefs.SetInt("lvl04",1);
		else PlayerPrefs.SetInt("lvl04",0);
		
		if(lvl05) PlayerPrefs.SetInt("lvl05",1);
		else PlayerPrefs.SetInt("lvl05",0);
		
		if(lvl06) PlayerPrefs.SetInt("lvl06",1);
		else PlayerPrefs.SetInt("lvl06",0);
		
		if(lvl07) PlayerPrefs.SetInt("lvl07",1);
		else PlayerPrefs.SetInt("lvl07",0);
		
		if(lvl08) PlayerPrefs.SetInt("lvl08",1);
		else PlayerPrefs.SetInt("lvl08",0);
		
		if(lvl09) PlayerPrefs.SetInt("lvl09",1);
		else PlayerPrefs.SetInt("lvl09",0);
		
		if(lvl10) PlayerPrefs.SetInt("lvl10",1);
		else PlayerPrefs.SetInt("lvl10",0);
		
		////////
		if(ane1) PlayerPrefs.SetInt("ane1",1);
		else PlayerPrefs.SetInt("ane1",0);
		
		if(ane2) PlayerPrefs.SetInt("ane2",1);
		else PlayerPrefs.SetInt("ane2",0);
		
		if(ane3) PlayerPrefs.SetInt("ane3",1);
		else PlayerPrefs.SetInt("ane3",0);
		
		if(ane4) PlayerPrefs.SetInt("ane4",1);
		else PlayerPrefs.SetInt("ane4",0);
		
		if(ane5) PlayerPrefs.SetInt("ane5",1);
		else PlayerPrefs.SetInt("ane5",0);
		
		if(ane6) PlayerPrefs.SetInt("ane6",1);
		else PlayerPrefs.SetInt("ane6",0);
		
		
		////ACHIVEMENTS
		
		if(ach01) PlayerPrefs.SetInt("ach01",1);
		else PlayerPrefs.SetInt("ach01",0);
		
		if(ach02) PlayerPrefs.SetInt("ach02",1);
		else PlayerPrefs.SetInt("ach02",0);
			
		if(ach03) PlayerPrefs.SetInt("ach03",1);
		else PlayerPrefs.SetInt("ach03",0);
		
		if(ach04) PlayerPrefs.SetInt("ach04",1);
		else PlayerPrefs.SetInt("ach04",0);
		
		if(ach05) PlayerPrefs.SetInt("ach05",1);
		else PlayerPrefs.SetInt("ach05",0);
		
		if(ach06) PlayerPrefs.SetInt("ach06",1);
		else PlayerPrefs.SetInt("ach06",0);
		
		if(ach07) PlayerPrefs.SetInt("ach07",1);
		else PlayerPrefs.SetInt("ach07",0);
		
		if(ach08) PlayerPrefs.SetInt("ach08",1);
		else PlayerPrefs.SetInt("ach08",0);
		
		if(ach09) PlayerPrefs.SetInt("ach09",1);
		else PlayerPrefs.SetInt("ach09",0);
		
		
		///////SKINS
		PlayerPrefs.SetInt("currentSkin",currentSkin);
		
		if(skin0) PlayerPrefs.SetInt("skin0",1);
		else PlayerPrefs.SetInt("skin0",0);
		
		if(skin1) PlayerPrefs.SetInt("skin1",1);
		else PlayerPrefs.SetInt("skin1",0);
		
		if(skin2) PlayerPrefs.SetInt("skin2",1);
		else PlayerPrefs.SetInt("skin2",0);
		
		if(skin3) PlayerPrefs.SetInt("skin3",1);
		else PlayerPrefs.SetInt("skin3",0);
		
		if(skin4) PlayerPrefs.SetInt("skin4",1);
		else PlayerPrefs.SetInt("skin4",0);
		
		if(skin5) PlayerPrefs.SetInt("skin5",1);
		else PlayerPrefs.SetInt("skin5",0);
		
		if(skin6) PlayerPrefs.SetInt("skin6",1);
		else PlayerPrefs.SetInt("skin6",0);
		
		if(skin7) PlayerPrefs.SetInt("skin7",1);
		else PlayerPrefs.SetInt("skin7",0);
	}
	
	/// <summary>
	/// Finds scene objects by name on each call, so the active scene must contain pName and
	/// pscore01 to pscore05, each with a TextMesh; slots 0 to 4 are shown in that order.
	/// </summary>
	public void printRecords(){
		TextMesh tm;
		
		tm = GameObject.Find("pName").GetComponent<TextMesh>();
		tm.text = playerName;
		tm = null;	
		
		tm = GameObject.Find("pscore01").GetComponent<TextMesh>();
		tm.text = records[0].ToString();
		tm = null;
		
		tm = GameObject.Find("pscore02").GetComponent<TextMesh>();
		tm.text = records[1].ToString();
		tm = null;		
		
		tm = GameObject.Find("pscore03").GetComponent<TextMesh>();
		tm.text = records[2].ToString();
		tm = null;		
		
		tm = GameObject.Find("pscore04").GetComponent<TextMesh>();
		tm.text = records[3].ToString();
		tm = null;		
		
		tm = GameObject.Find("pscore05").GetComponent<TextMesh>();
		tm.text = records[4].ToString();
		tm = null;	
		
	}
	
	/// <summary>
	/// Passing -1 steps back, 1 steps forward, clamped to 0..2; any other value just reapplies the
	/// current mode. From "TPP" (2), setCamera(1) stays at 2, and setCamera(-1) gives 1, "dynamic".
	/// Nothing is saved here.
	/// </summary>
	public void setCamera(int mode){
		if(mode==-1){
			cameraModeIterator--;
			if(cameraModeIterator<=0) 
				cameraModeIterator=0;
		}
		else if(mode==1){
			cameraModeIterator++;
			if(cameraModeIterator>=2)
				cameraModeIterator=2;
		}
		switch(cameraModeIterator){
		case 0:
			cameraMode="static";
			break;
		case 1:
			cameraMode="dynamic";
			break;
		case 2:
			cameraMode="TPP";
			break;
		}
		// MDoptionsPanel.Instance must exist whenever this is called.
		MDoptionsPanel.Instance.refreshOptionsWindow();
	}
	
	/// <summary>
	/// Same stepping as setCamera: from "normal" (1), setDifficulty(-1) gives "easy" and a second
	/// -1 stays at "easy".
	/// </summary>
	public void setDifficulty(int mode){
		if(mode==-1){
			difficultyIterator--;
			if(difficultyIterator<=0) 
				difficultyIterator=0;
		}
		else if(mode==1){
			difficultyIterator++;
			if(difficultyIterator>=2)
				difficultyIterator=2;
		}
		switch(difficultyIterator){
		case 0:
			difficulty="easy";
			break;
		case 1:
			difficulty="normal";
			break;
		case 2:
			difficulty="hard";
			break;
		}
		MDoptionsPanel.Instance.refreshOptionsWindow();
	}
	
	/// <summary>
	/// Ids outside 0 to 7 change nothing; the change is saved only by a later storeData.
	/// </summary>
	public void setSkin(int id, bool val){
		if(id==0) skin0=val;
		if(id==1) skin1=val;
		if(id==2) skin2=val;
		if(id==3) skin3=val;
		if(id==4) skin4=val;
		if(id==5) skin5=val;
		if(id==6) skin6=val;
		if(id==7) skin7=val;
	}
	
	/// <summary>
	/// Bounds are inclusive: 105 becomes 100 and -5 becomes 0.
	/// </summary>
	public void clampVolumes(){
		if(musicVolume>=100) musicVolume=100;
		if(musicVolume<=0) musicVolume=0;
		if(sfxVolume>=100) sfxVolume=100;
		if(sfxVolume<=0) sfxVolume=0;
	}
	
	/// <summary>
	/// Paired with OnDisable so the handlers are removed while the object is disabled.
	/// </summary>
	void OnEnable() {
		GameCenterMultiplayerManager.playerConnected += playerConnected;
		GameCenterMultiplayerManager.playerDisconnected += playerDisconnected;
	}
	
	
	void OnDisable() {
		GameCenterMultiplayerManager.playerConnected -= playerConnected;
		GameCenterMultiplayerManager.playerDisconnected -= playerDisconnected;
		// Disabling or destroying the object therefore also saves all data.
		storeData();
	}
	
	void OnApplicationQuit() {
		storeData();
	}
	
	/// <summary>
	/// The player ID is ignored; any connection sets the flag.
	/// </summary>
	public void playerConnected( string playerID ){
		isMultiplayer = true;
	}
	
	/// <summary>
	/// Any single disconnect clears the flag, whatever the ID.
	/// </summary>
	public void playerDisconnected( string playerID ){
		isMultiplayer = false;
	}
}
