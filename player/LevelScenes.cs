// The test level level1: the arena layout with switches, saved-key objects, an NPC to talk to and a cutscene.
using UnityEngine;
using static Player.Build;

namespace Player
{
	/// <summary>
	/// Builds level1 on top of the shared Level layout, then overrides parts of it that it reaches
	/// by name.
	/// </summary>
	static class LevelScenes
	{
		public static void Level1()
		{
			// Passing false builds a non-arena level. The event and action managers are then
			// fetched from the returned root by their object names, so these names must match the
			// ones Level uses.
			Transform essentials = ArenaScenes.Level(false);
			MDeventManager events = essentials.Find("eventManager").GetComponent<MDeventManager>();
			events._eventType = eventType.EnemiesCount;
			events.eventName = "TraininG";
			events.eventDescription = "Kill five of them!";
			events.enemiesToKill = 5;
			// Index 0 of the switches array set below is eventDone.
			events._switchID = 0;
			events._switchValue = 1;

			// switches and the interfaces that answer them
			GameObject crate = Obj("crate");
			// The crate exists only as the prefab that crateDrop instantiates.
			Engine.Prefab(crate);
			GameObject bridge = Obj("bridge", essentials, 0, 0, -8);
			GameObject barrier = Obj("barrier", essentials, 4, 0, -8);
			GameObject secret = Obj("secret", essentials, -4, 0, -8);
			MDactionManager actions = essentials.Find("actionManager").GetComponent<MDactionManager>();
			// Replaces Level's single-switch array. The indexes are 0 eventDone, 1 movie, 2 chain
			// and 3 eventStart, which the cutscene frames and crateDrop refer to.
			actions.switches = new[]
			{
				Switch("eventDone", Interface("bridgeSwitch", conditionType.Equal, 1, conditionEffect.Activate, bridge)),
				Switch("movie",
					Interface("gong", conditionType.Lower, 1, conditionEffect.PlayAudio, null),
					Interface("gate", conditionType.Range, 0, conditionEffect.PlayAnimation, null),
					Interface("barrierSwitch", conditionType.Higher, 5, conditionEffect.Deactivate, barrier),
					Interface("secretSwitch", conditionType.Equal, 3, conditionEffect.Activate, secret),
					Interface("crateDrop", conditionType.Equal, 2, conditionEffect.Instantiate, null)),
				Switch("chain", Interface("rock", conditionType.Equal, 1, conditionEffect.Destroy, null)),
				Switch("eventStart", Interface("eventSwitch", conditionType.Equal, 1, conditionEffect.Activate, events.gameObject)),
			};
			// Interface objects have no parent, so GameObject.Find locates them by their unique
			// names.
			Audio(GameObject.Find("gong"), "gong");
			Anim(GameObject.Find("gate"), "open");
			MDswitchInterface gate = GameObject.Find("gate").GetComponent<MDswitchInterface>();
			// The gate's Range condition bounds are 1 to 3.
			gate.interfaceRange = new Vector2(1, 3);
			MDswitchInterface drop = GameObject.Find("crateDrop").GetComponent<MDswitchInterface>();
			drop.objectToInstantiate = crate;
			drop.switchAfterEffect = true;
			// crateDrop points at switch 2, chain, with value 1, the same value the rock interface
			// is given.
			drop._switchID = 2;
			drop._switchValue = 1;
			// Bridge and secret start inactive. The event manager follows below, and
			// SetActiveRecursively takes its spawners with it, since Level parents them to it.
			bridge.SetActiveRecursively(false);
			secret.SetActiveRecursively(false);
			// the event (its dialog and spawners) comes into play when the cutscene has given the view back
			events.gameObject.SetActiveRecursively(false);

			// objects that follow saved keys
			GameObject shown = Obj("shownByKey", essentials, -6, 0, -6);
			// Starts inactive; keyActivate is given it as its target.
			shown.SetActiveRecursively(false);
			// Each key object is made by MenuScenes.Key and then given its target by fetching its
			// MDkeyDependentObject.
			MenuScenes.Key(Obj("keyActivate", essentials), "lvl02", 0, effect.Activate);
			essentials.Find("keyActivate").GetComponent<MDkeyDependentObject>().target = shown;
			MenuScenes.Key(Obj("keyDeactivate", essentials), "ane1", 1, effect.Deactivate);
			essentials.Find("keyDeactivate").GetComponent<MDkeyDependentObject>().target = Obj("hiddenByKey", essentials, 6, 0, -6);
			GameObject chime = Obj("keySound", essentials);
			Audio(chime, "chime");
			MenuScenes.Key(chime, "skin0", 1, effect.PlaySound);
			MenuScenes.Key(Button("keyColliderOff", essentials, -6, 0.5f, 6), "ach01", 0, effect.DeactivateCollider);
			GameObject on = Button("keyColliderOn", essentials, 6, 0.5f, 6);
			// This collider starts disabled, the opposite of keyColliderOff's.
			on.collider.enabled = false;
			MenuScenes.Key(on, "lvl01", 1, effect.ActivateCollider);

			// an NPC ahead of the start
			GameObject npc = Obj("NPC", essentials, 0, 0, 6);
			// An NPC 6 units ahead of the start. Talk is opened through the NPCtalk button's
			// dialogActivator and advanced by nextButton's dialogNext, and both point back at the
			// same staticNPC.
			npc.AddComponent<NavMeshAgent>();
			staticNPC talk = npc.AddComponent<staticNPC>();
			talk.lines = new[] { "Hello, dragon!", "Plants and zombies took the garden.", "Go and trim them!" };
			talk.targeter = Obj("NPCtargeter", npc.transform).transform;
			talk.activatorObject = Button("NPCtalk", npc.transform, 0, 1, 0, 1.5f);
			talk.activator = talk.activatorObject.AddComponent<dialogActivator>();
			talk.activator.dialog = talk;
			talk.dialogBG = Obj("NPCdialog", npc.transform, 0, 2.5f, 0);
			talk.dialogBG.AddComponent<dialogElement>();
			talk.dialogTXT = Text("NPCline", talk.dialogBG.transform, 0, 0, 0);
			Button("nextButton", talk.dialogBG.transform, 1.5f, -0.5f, 0, 0.6f).AddComponent<dialogNext>().npc = talk;
			// The NPC's dialog bubble and its text start inactive.
			talk.dialogBG.SetActiveRecursively(false);
			Obj("signpost", essentials, 3, 2, 6).AddComponent<dialogElement>();

			// a short cutscene at the start
			movieManager movie = Obj("movie").AddComponent<movieManager>();
			// Camera index 2 is the level's main camera. keyFrames[3] picks camera 1 and
			// keyFrames[4] picks camera 2, the main camera.
			movie.movieCameras = new[] { MovieCamera("movieCam0", -8), MovieCamera("movieCam1", 8), Camera.main };
			movie.transforms = new[] { Obj("movieSpot0", null, -3, 0, 10).transform, Obj("movieSpot1", null, 3, 0, 10).transform };
			GameObject actor = Obj("actor", null, 0, 0, 12);
			actor.AddComponent<NavMeshAgent>();
			Anim(actor, "idle", "wave");
			movieActor player = actor.AddComponent<movieActor>();
			player.pawn = actor;
			player.dialogRoot = Obj("actorBubble", actor.transform, 0, 2, 0);
			player.dialogText = Text("actorLine", player.dialogRoot.transform, 0, 0, 0);
			// The actor's speech bubble gets deactivateOnAwake.
			player.dialogRoot.AddComponent<deactivateOnAwake>();
			movie.movieActors = new[] { player };
			AudioClip fanfare = new AudioClip("fanfare");
			// Five frames, each with time 1, all targeting the one actor.
			movie.keyFrames = new[]
			{
				Frame(1, player, keyFrameEffect.setCamera, keyFrameEffect.playAnimation, keyFrameEffect.playSound),
				Frame(1, player, keyFrameEffect.showDialog, keyFrameEffect.moveActor),
				Frame(1, player, keyFrameEffect.hideDialog, keyFrameEffect.stopAnimation, keyFrameEffect.stopSound, keyFrameEffect.setSwitch),
				Frame(1, player, keyFrameEffect.setCamera),
				Frame(1, player, keyFrameEffect.setCamera, keyFrameEffect.setSwitch),
			};
			// Every frame gets the same animation, sound and line.
			foreach (keyFrame frame in movie.keyFrames)
			{
				frame.animToUse = "wave";
				frame.soundToUse = fanfare;
				frame.dialogTextToUse = "Look out, dragon!";
			}
			// Frame 2 sets switch 1 (movie) to 2, the value given to crateDrop's Equal condition.
			movie.keyFrames[2].switchIDToUse = 1;
			movie.keyFrames[2].switchValueToUse = 2;
			movie.keyFrames[3].camIDToUse = 1;
			movie.keyFrames[4].camIDToUse = 2;
			// Frame 4 sets switch 3 (eventStart) to 1, matching eventSwitch, whose target is the
			// inactive event manager.
			movie.keyFrames[4].switchIDToUse = 3;
			movie.keyFrames[4].switchValueToUse = 1;
			movie.lastFrameTime = 1;
		}

		static MDswitch Switch(string name, params MDswitchInterface[] interfaces)
		{
			return new MDswitch { switchName = name, switchInterfaces = interfaces };
		}

		static MDswitchInterface Interface(string name, conditionType condition, int value, conditionEffect what, GameObject target)
		{
			// Interface objects sit unparented at (0, 0, -10).
			MDswitchInterface answer = Obj(name, null, 0, 0, -10).AddComponent<MDswitchInterface>();
			answer._conditionType = condition;
			answer._conditionEffect = what;
			answer.interfaceValue = value;
			answer.activateTarget = target;
			return answer;
		}

		static Camera MovieCamera(string name, float x)
		{
			// Disabled cameras at (x, 3, 4) aimed at the actor's spot (0, 0, 12). Like the main
			// camera, they leave out the GUI layer.
			Camera cam = Cam(name, x, 3, 4, 0, false);
			cam.transform.LookAt(new Vector3(0, 0, 12));
			cam.cullingMask = ~(1 << guiLayer);
			cam.enabled = false;
			return cam;
		}

		static keyFrame Frame(float time, movieActor target, params keyFrameEffect[] effects)
		{
			return new keyFrame { keyFrameTime = time, keyFrameTarget = target, _effects = effects };
		}
	}
}
