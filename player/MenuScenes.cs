// The intro, loader and main menu scenes, built in code with just what their scripts look up or are handed.
using UnityEngine;
using static Player.Build;

namespace Player
{
	/// <summary>
	/// Builds the intro, loader and main menu by creating objects through the Build helpers and
	/// setting each script's fields straight after AddComponent.
	/// </summary>
	static class MenuScenes
	{
		/// <summary>
		/// Eight display names, one for each skin index from 0 to 7. MainMenu hands this array to
		/// MDdragonCustomize, whose materials and buttons arrays are also sized 8, so the indexes
		/// line up.
		/// </summary>
		public static readonly string[] skinNames = { "Classic", "Plant Killer", "Zombie Killer", "Plant Exterminator", "Zombie Exterminator", "Bronze", "Silver", "Gold" };
		/// <summary>
		/// Nine labels: entry i - 1 is the text of medal i, which MainMenu ties to the key "ach0" +
		/// i.
		/// </summary>
		static readonly string[] medals = { "Plant Killer", "Plant Exterminator", "Zombie Killer", "Zombie Exterminator", "Mega Combo", "Bronze Medal", "Silver Medal", "Golden Medal", "EXTERMINATO" };

		public static void Intro()
		{
			Cam("Main Camera", 0, 0, -10, 0, true);
			// playerName starts as the four-letter text "NULL", not as a null reference.
			Obj("MDdata").AddComponent<MDdata>().playerName = "NULL";
		}

		public static void SceneLoader()
		{
			Cam("Main Camera", 0, 0, -1, 0, true);
			MDsceneLoader loader = Obj("sceneLoader").AddComponent<MDsceneLoader>();
			// The status text is made a child of the loader. The loader keeps only its transform.
			loader.statusBar = Text("statusBar", loader.transform, 0, -0.3f, 0, "Loading...").transform;
			loader.menuStripes = Obj("menuStripes");
		}

		/// <summary>
		/// Order counts where a value is handed on. The tap sound object and the GUI camera exist
		/// before the tap scripts that take them, and the carousel exists before its elements and
		/// switches point back to it.
		/// </summary>
		public static void MainMenu()
		{
			Obj("MDapplication").AddComponent<MDapplication>();
			Sound(1);
			Camera main = Cam("Main Camera", 0, 0, -10, 0, true);
			Camera gui = Cam("GUIcam", 0, -1.625275f, -9.98274f, 1, false);
			// The two masks are complements: GUIcam draws only guiLayer, and the main camera draws
			// every other layer. With a guiLayer of 8, gui gets 256 and main gets all bits but bit
			// 8.
			main.cullingMask = ~(1 << guiLayer);
			gui.cullingMask = 1 << guiLayer;
			GameObject impact = Obj("tapSound");
			Audio(impact, "tap");
			foreach (Camera cam in new[] { main, gui })
			{
				// Both cameras get a tap script that shares the GUI camera and the tap sound. Only
				// the one on GUIcam has guiCamera set, and mouse emulation is on only when
				// Game.touch is false.
				MDobjectTap tap = cam.gameObject.AddComponent<MDobjectTap>();
				tap.emulateMouse = !Game.touch;
				tap.guiCamera = cam == gui;
				tap.guiCam = gui;
				tap.menuDefalutImpact = impact;
			}
			MDplatformAdjuster adjuster = Obj("platformAdjuster").AddComponent<MDplatformAdjuster>();
			adjuster._sceneType = sceneType.MainMenu;
			Obj("mainMenu").AddComponent<MDmainMenu>();

			// the dialog, in front of the cameras; it slides up out of sight when dismissed
			GameObject pivot = Obj("dialogPivot", null, 0, 0, -5);
			MDmainMenuDialog dialog = Obj("dialog", pivot.transform).AddComponent<MDmainMenuDialog>();
			dialog.dissmisedPosition = new Vector3(0, 30, -5);
			dialog.titleText = Text("dialogTitle", dialog.transform, 0, 1.2f, 0);
			dialog.textText = Text("dialogText", dialog.transform, 0, 0.6f, 0);
			dialog.confirmButton = Button("playButton", dialog.transform, -1.2f, -1, 0, 0.8f);
			dialog.cancelButton = Button("backButton", dialog.transform, 1.2f, -1, 0, 0.8f);
			dialog.nameButton = Button("confirmNameButton", dialog.transform, 0, -1, 0, 0.8f);
			GameObject field = Obj("nameField", dialog.transform, 0, 0, 0);
			Gui(field, 190, 300, 100, 30);
			dialog.textField = field.AddComponent<MDpnameTextField>();
			dialog.textField.skin = new GUISkin();
			// The field starts disabled, so its OnGUI is not called until something enables it.
			dialog.textField.enabled = false;
			OnGui(pivot);
			Obj("playerNamePopup").AddComponent<MDplayerNamePopup>();

			// records
			Text("pName", null, -6, -1.5f, 0);
			// Five score lines, pscore01 to pscore05, sit under pName in 0.5 steps: i = 1 is at y
			// -2 and i = 5 is at y -4.
			for (int i = 1; i <= 5; i++) Text("pscore0" + i, null, -6, -1.5f - i * 0.5f, 0);

			// carousel: elements in the order of their IDs, which the cylinder menu shares
			GameObject radial = Obj("radialMenu", null, 0, -4, 2);
			MDcarouselMenu carousel = Obj("carousel", radial.transform).AddComponent<MDcarouselMenu>();
			carousel.blackBG = Look(Obj("blackBG", null, 0, 0, 8));
			carousel.desiredRotation = Obj("carouselTarget").transform;
			carousel.rotator = Obj("rotator", null, 0, 0, 9).AddComponent<simplyRotate>();
			carousel.rotator.rotZ = true;
			// The idle spin and basicRotation are both 0.5, and fastRotation is ten times that.
			carousel.rotator.Zspeed = carousel.basicRotation = 0.5f;
			carousel.fastRotation = 5;
			// Each element's ID is its index in this array, not the digit in its name: "4_options"
			// gets ID 1 and "3_home" gets ID 5.
			string[] elements = { "0_arena", "4_options", "2_campaign", "5_multiplayer", "1_awards", "3_home" };
			carousel.menuElements = new Transform[elements.Length];
			for (int i = 0; i < elements.Length; i++)
			{
				GameObject element = Button(elements[i], carousel.transform, 0, 0, 0, 0.8f);
				MDcarouselMenuElement e = element.AddComponent<MDcarouselMenuElement>();
				e.ID = i;
				e.menu = carousel;
				Look(Obj("active", element.transform));
				// menuElements[i] is the element whose ID is i, so the array and the IDs keep the
				// same order.
				carousel.menuElements[i] = OnGui(element).transform;
			}
			foreach (string name in new[] { ">", "<" })
			{
				// ">" sits on the right at x 3.5 and is the next button; "<" sits on the left at
				// -3.5.
				MDcarouselSwitch sw = Button(name, null, name == ">" ? 3.5f : -3.5f, -4.5f, 0).AddComponent<MDcarouselSwitch>();
				sw.nextButton = name == ">";
				sw.menu = carousel;
				Look(Obj("active", sw.transform));
				OnGui(sw.gameObject);
			}
			MDcylinderMenu cylinder = Obj("cylinderMenu", null, 0, 8, 10).AddComponent<MDcylinderMenu>();
			// Five yaw targets about the y axis, 60 degrees apart except for the gap between
			// options at 60 and multiplayer at 180.
			cylinder.arenaMenuRotation = Turn("arenaRotation", 0);
			cylinder.optionsMenuRotation = Turn("optionsRotation", 60);
			cylinder.multiplayerMenuRotation = Turn("multiplayerRotation", 180);
			cylinder.awardMenuRotation = Turn("awardRotation", 240);
			cylinder.homeMenuRotation = Turn("homeRotation", 300);

			// levels; arenas still locked don't answer taps, and show a lock
			for (int i = 1; i <= 6; i++)
			{
				// Arena i sits at x = -7 + 2i, so arena1 is at -5 and arena6 at 5. Arena1 gets no
				// key and so always answers taps.
				GameObject arena = Button("arena" + i, null, -7 + i * 2, 5, 0);
				if (i == 1) continue;
				// The button and its lock text watch the same key with different values, 0 and 1,
				// and different effects, so one stored key value decides both.
				Key(arena, "ane" + i, 0, effect.DeactivateCollider);
				Key(Text("lock" + i, null, -7 + i * 2, 4.2f, 0, "locked").gameObject, "ane" + i, 1, effect.Deactivate);
			}
			// level1 stands at x 7, one step to the right of arena6 on the same row.
			Button("level1", null, 7, 5, 0);

			// options
			MDoptionsPanel options = Obj("optionsPanel", null, 3, 3, 0).AddComponent<MDoptionsPanel>();
			options.currCamera = Text("camMode", null, -5.5f, 2.2f, 0);
			options.currDifficulty = Text("difMode", null, -2, 2.2f, 0);
			Button("cam<", null, -7, 3, 0);
			Button("cam>", null, -5.5f, 3, 0);
			Button("dif<", null, -3.5f, 3, 0);
			Button("dif>", null, -2, 3, 0);
			// Scaling the panel by 4 also scales its children, so the SFX thumb's local y of -0.25
			// lands one unit below the music thumb.
			options.transform.localScale = new Vector3(4, 4, 4);
			options.thumbMusic = Thumb("THmusic", options.transform, 0, true);
			options.thumbSFX = Thumb("THsfx", options.transform, -0.25f, false);

			// skins; those not yet won don't answer taps
			MDdragonCustomize skins = Obj("dragonCustomize").AddComponent<MDdragonCustomize>();
			skins.skins = new Material[8];
			skins.buttons = new Transform[8];
			skins.skinName = skinNames;
			for (int i = 0; i < 8; i++)
			{
				// Skin i's material, button and name all share index i. Skin 0 gets no key, so
				// Classic always answers taps.
				skins.skins[i] = new Material("skin" + i);
				GameObject button = Button("skin" + i, null, -7 + i * 2, 1, 0);
				skins.buttons[i] = button.transform;
				if (i > 0) Key(button, "skin" + i, 0, effect.DeactivateCollider);
			}
			skins.nameTXT = Text("skinName", null, 0, 0, 0);
			skins.selected = Obj("skinSelected").transform;
			skins.objectPawn = Obj("dragonPawn", null, 5, -1.5f, 0);
			Anim(skins.objectPawn, "idle", "jump");
			// The pawn's own renderer is the only example pawn.
			skins.examplePawn = new[] { Look(skins.objectPawn) };
			skins.sfx = new AudioClip("skinJump");

			// medals show once won
			for (int i = 1; i <= 9; i++) Key(Text("medal0" + i, null, 8, 4 - i * 0.5f, 0, medals[i - 1]).gameObject, "ach0" + i, 0, effect.Deactivate);

			OnGui(Button("gameCenterButtonA", null, -7, -3, 0));
			OnGui(Button("gameCenterButtonL", null, -5.5f, -3, 0));
			Button("WWW", null, 5.5f, -1, 0);
			OnGui(Button("changeMultiplayerRole", null, 7, -3, 0));
		}

		/// <summary>
		/// Makes an empty object whose only state is a yaw of y degrees and returns its transform.
		/// </summary>
		static Transform Turn(string name, float y)
		{
			Transform t = Obj(name).transform;
			t.rotation = Quaternion.Euler(0, y, 0);
			return t;
		}

		/// <summary>
		/// Builds one option toggle inside the panel. MUSIC and SFX are always set opposite, so
		/// each thumb flags exactly one of the two.
		/// </summary>
		static Transform Thumb(string name, Transform panel, float y, bool music)
		{
			GameObject go = Button(name, panel, 0, y, 0, 0.25f);
			MDoptionThumb thumb = go.AddComponent<MDoptionThumb>();
			thumb.MUSIC = music;
			thumb.SFX = !music;
			thumb.activeRenderer = Look(Obj("active", go.transform));
			return go.transform;
		}

		/// <summary>
		/// Every call adds a new MDkeyDependentObject, so keying one object twice gives it two
		/// watchers.
		/// </summary>
		public static void Key(GameObject go, string key, int value, effect what)
		{
			MDkeyDependentObject dependent = go.AddComponent<MDkeyDependentObject>();
			dependent.keyName = key;
			dependent.keyValue = value;
			dependent._effect = what;
		}
	}
}
