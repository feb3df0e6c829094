// The arena layout (one for all six arenas), built in code with just what its scripts look up or are handed.
using UnityEngine;
using static Player.Build;

namespace Player
{
	/// <summary>
	/// Assembles the arena scene from the Build helpers. Level does the work and returns the
	/// Essentials root, so Arena and LevelScenes.Level1 share one layout, and Level1 can reach the
	/// managers under that root by name afterwards.
	/// </summary>
	static class ArenaScenes
	{
		/// <summary>
		/// Layer index given to the ground and to all four walls.
		/// </summary>
		public const int groundLayer = 13;
		/// <summary>
		/// Unity's built-in Ignore Raycast layer; the pawn and its damage trigger are put on it.
		/// </summary>
		public const int ignoreRaycast = 2;

		/// <summary>
		/// Each arena name the game registers builds this same scene, and the returned root is not
		/// needed here.
		/// </summary>
		public static void Arena()
		{
			Level(true);
		}

		// the level: HUD, player, weapons, an event with its waves of spawners, and the pieces they share
		public static Transform Level(bool arena)
		{
			// Root for the world objects (ground, walls, tree, pawn, action and event managers).
			// It is returned so callers can reach those children with Transform.Find.
			GameObject essentials = Obj("Essentials");
			essentials.AddComponent<MDpauseShout>();
			Obj("MDapplication").AddComponent<MDapplication>();
			// With nine battle themes, Clips names them battleTheme0 through battleTheme8.
			Sound(9);
			Obj("levelName").AddComponent<setLevelName>();

			// HUD, seen by the GUI camera far above the level
			Camera gui = Cam("GUIcamera", 0, 100, 100, 0, false);
			// wide enough that the adjuster's large-screen placement stays on the screen
			gui.fieldOfView = 74;
			// The GUI camera renders only the GUI layer (1 << 8 = 256), and the main camera later
			// renders its complement, so an object is drawn by one of the two but never both.
			gui.cullingMask = 1 << guiLayer;
			gui.gameObject.AddComponent<cameraDepth>();
			MDobjectTap tap = gui.gameObject.AddComponent<MDobjectTap>();
			// Mouse emulation is on only when Game.Start did not pick the touch platform.
			tap.emulateMouse = !Game.touch;
			tap.guiCamera = true;
			tap.guiCam = gui;
			tap.menuDefalutImpact = Obj("tapSound");
			Audio(tap.menuDefalutImpact, "tap");
			// The HUD root gets its rotation and scale before any child is made, so the world
			// positions read below for the dismiss points already include them. It sits 5 units
			// ahead of and 2 below the GUI camera, which is placed at (0, 100, 100) with no
			// rotation.
			Transform hud = Obj("HUD", null, 0, 98, 105).transform;
			hud.rotation = Quaternion.Euler(-90, 0, 0);
			hud.localScale = new Vector3(7, 7, 7);
			// The manager is outside the HUD tree, so the GUI layer pass at the end of the HUD
			// block does not reach it.
			MD3DHUDmanager manager = Obj("HUDmanager").AddComponent<MD3DHUDmanager>();
			GameObject main = Obj("main", hud, -0.42f, 0, 0.45f);
			Text("lifes3D", main.transform, 0, 0, 0);
			Text("score3D", main.transform, 0.1f, 0, 0);
			Obj("healthBar", main.transform, 0, 0, -0.03f);
			GameObject timerRoot = Obj("timerBGroot", hud, 0.5f, 0, 0.45f);
			Text("timer", timerRoot.transform, 0, 0, 0);
			Text("enemiesD", hud, 0.35f, 0, 0.38f);
			Look(Text("comboTXT", hud, 0, 0, 0.3f).gameObject);
			Text("countToStartTXT", hud, 0, 0, 0.1f);
			manager.messageText = Text("messageText", hud, 0, 0, 0.2f);
			Anim(manager.messageText.gameObject, "show");
			manager.hudElements = new[] { main.transform, timerRoot.transform };
			// Each dismiss point is the element's current world position moved 5 units up. The
			// joystick pads and the cooldown bar below move 5 units down instead.
			manager.hudElementsDissmisPositions = new[] { main.transform.position + Vector3.up * 5, timerRoot.transform.position + Vector3.up * 5 };
			// the platform adjuster places the joysticks and the fire button
			Joystick left = Stick("LeftJoystick", 0, 0, 100, 100);
			Joystick right = Stick("RightJoystick", 0, 0, 100, 100);
			// GUITexture pixel insets are x, y, width, height. The two movement sticks start at
			// the origin with 100x100 rects, and the look pad covers 240,120 to 480,320.
			Joystick pad = Stick("lookPad", 240, 120, 240, 200);
			GameObject fire = Obj("fireButton");
			Gui(fire, 0, 0, 80, 80);
			GameObject jump = Obj("jumpButton");
			Gui(jump, 400, 130, 60, 60);
			// the 3D pads sit under the touch game's joystick rects
			MD3dJoystick padL = Nob("joystickBGL", hud, -0.486f, left, false);
			// Only the right pad has alsoFire set.
			MD3dJoystick padR = Nob("joystickBGR", hud, 0.489f, right, true);
			manager.joysticksNobs = new[] { padL, padR };
			manager.joysticksElements = new[] { padL.transform, padR.transform };
			manager.joysticksElementsDissmisPositions = new[] { padL.transform.position + Vector3.up * -5, padR.transform.position + Vector3.up * -5 };
			// The fireButton and jumpButton components are added here and nowhere else. That is
			// why Pawn later fetches the fireButton with GetComponent instead of adding one.
			manager.componentsToDeactivate = new Behaviour[] { left, right, pad, fire.AddComponent<fireButton>(), jump.AddComponent<jumpButton>() };
			manager.cooldownBar = Obj("cooldownBarRoot", hud, 0, 0, -0.4f).transform;
			manager.cooldownBarChild = Obj("cooldownBar", manager.cooldownBar).transform;
			manager.cooldownBarDissmisPosition = manager.cooldownBar.position + Vector3.up * -5;
			// A tint quad over the whole HUD, started as transparent black (alpha 0).
			manager.PPmaterial = Look(Obj("tint", hud, 0, 0.5f, 0), "tint");
			manager.PPmaterial.material.SetColor("_TintColor", new Color(0, 0, 0, 0));
			GameObject pivot = Obj("dialogPivot", hud, 0, -0.1f, 0);
			GameObject dialog = Obj("dialog", pivot.transform, 0, 0, 0);
			// The show rotation is read while the dialog still carries only its parents' rotation,
			// before it is tipped 90 degrees about x. Swapping these two lines would store the
			// tipped rotation instead.
			manager.displayDialogShowRotation = dialog.transform.rotation;
			dialog.transform.localRotation = Quaternion.Euler(90, 0, 0);
			manager.dialogParent = dialog;
			manager.dialogTitle = Text("dialogTitle", dialog.transform, 0, 0, 0.12f);
			manager.dialogText = Text("dialogText", dialog.transform, 0, 0, 0.05f);
			manager.confirmButton = Button("confirmButton", dialog.transform, 0, 0, -0.1f, 0.08f);
			manager.restartButton = Button("restartButton", dialog.transform, -0.15f, 0, -0.1f, 0.08f);
			manager.quitButton = Button("quitButton", dialog.transform, 0.15f, 0, -0.1f, 0.08f);
			// The dialog's three buttons get the opposite local tilt, -90 degrees about x.
			foreach (GameObject button in new[] { manager.confirmButton, manager.restartButton, manager.quitButton }) button.transform.localRotation = Quaternion.Euler(-90, 0, 0);
			// Sets the GUI layer on the HUD and on every descendant that exists at this moment.
			// Anything parented to the HUD after this call keeps the default layer and would not
			// be seen by the GUI camera.
			OnGui(hud.gameObject);

			MDplatformAdjuster adjuster = Obj("platformAdjuster").AddComponent<MDplatformAdjuster>();
			// Touch builds get the Game type; the desktop build gets Standalone.
			adjuster._gameType = Game.touch ? gameType.Game : gameType.Standalone;

			// the ground and the walls the beam reaches to
			GameObject ground = Obj("ground", essentials.transform, 0, -0.5f, 0);
			// A 40x1x40 box centred at y -0.5, so its top face is the plane y = 0 and it spans -20
			// to 20 on x and z.
			ground.AddComponent<BoxCollider>().size = new Vector3(40, 1, 40);
			ground.tag = "Ground";
			ground.layer = groundLayer;
			MDmaterialOptimization materials = ground.AddComponent<MDmaterialOptimization>();
			materials.iPhone3GSmat = new Material("groundFast");
			materials.iPad2mat = new Material("groundFine");
			// Four walls on the ground's edges. For i = 0 and 1, x = (i*2-1)*20 gives -20 and 20
			// with a 1x2x40 box. For i = 2 and 3, z = (i*2-5)*20 gives -20 and 20 with a 40x2x1
			// box. Centred at y 1, each wall rises from 0 to 2.
			for (int i = 0; i < 4; i++)
			{
				GameObject wall = Obj("wall" + i, essentials.transform, i < 2 ? (i * 2 - 1) * 20 : 0, 1, i < 2 ? 0 : (i * 2 - 5) * 20);
				wall.AddComponent<BoxCollider>().size = i < 2 ? new Vector3(1, 2, 40) : new Vector3(40, 2, 1);
				wall.tag = "Obstacle";
				wall.layer = groundLayer;
			}
			GameObject tree = Obj("tree", essentials.transform, 8, 0, 8);
			Anim(tree, "idle");
			// The tree plays its idle clip at half speed.
			tree.AddComponent<animationSpeed>().animSpeed = 0.5f;

			// Empty marker at the origin.
			Obj("LevelStart", essentials.transform, 0, 0, 0);
			// This must come after the HUD and the fire button: Pawn finds healthBar, lifes3D and
			// score3D by name and takes the fireButton component added above.
			MDcharacterController controller = Pawn(essentials.transform, left, right, pad, fire.GetComponent<fireButton>());
			// Cam tags it MainCamera, so Camera.main returns it. It stands at (0, 4.23, -0.8) and
			// is pitched down 70 degrees.
			Camera cam = Cam("Main Camera", 0, 4.23f, -0.8f, 0, true);
			cam.cullingMask = ~(1 << guiLayer);
			cam.transform.rotation = Quaternion.Euler(70, 0, 0);
			// The camera observes the right joystick.
			cam.gameObject.AddComponent<MDcamera>().joyToObserve = right;
			// A child placed 1 unit in front of the main camera.
			Obj("billboardTarget", cam.transform, 0, 0, 1);
			// Weapons must run after the HUD is built, because Weapon looks up the HUD's
			// cooldownBar by name.
			Weapons(controller);

			// the event with its waves, enemies, power-ups and blood
			MDprojectileManager blood = Obj("projectileManager").AddComponent<MDprojectileManager>();
			blood.projectilePrefab = Obj("bloodProjectile");
			// The particle system goes on the projectile object itself and is wired into its
			// bloodProjectile before the object becomes a prefab.
			blood.projectilePrefab.AddComponent<bloodProjectile>().particles = blood.projectilePrefab.AddComponent<ParticleSystem>();
			Engine.Prefab(blood.projectilePrefab);
			blood.SFXplantDeath = new AudioClip("plantDeath");
			blood.SFXzombieDeath = new AudioClip("zombieDeath");
			MDactionManager actions = Obj("actionManager", essentials.transform).AddComponent<MDactionManager>();
			actions.arenaLevel = arena;
			// A single eventDone switch with no interfaces; Level1 replaces this array with its
			// own switches.
			actions.switches = new[] { new MDswitch { switchName = "eventDone", switchInterfaces = new MDswitchInterface[0] } };
			MDeventManager events = Obj("eventManager", essentials.transform).AddComponent<MDeventManager>();
			events.arena = arena;
			events.autoStart = true;
			events._eventType = eventType.Survival;
			events.scoresToGain = 500;
			// The event manager is the only event step.
			actions.eventSteps = new[] { events };
			events.goldTXT = new Material("gold");
			events.redTXT = new Material("red");
			// One shared set of power-up prefabs is handed to every enemy as its drop list.
			GameObject[] drops = PowerUps();
			events.waves = true;
			events.eventWaves = new MDwaveBasket[2];
			for (int w = 0; w < 2; w++)
			{
				// Wave 0 needs 10 kills and wave 1 needs 10 + 20 = 30.
				events.eventWaves[w] = new MDwaveBasket { killsNeeded = 10 + w * 20, spawners = new GameObject[3] };
				for (int i = 0; i < 3; i++)
				{
					// The angle steps by 60 degrees across both waves: wave 0 uses 0, 60 and 120,
					// wave 1 uses 180, 240 and 300, so the six spawners form one ring of radius 12
					// with no overlap. For example, 60 degrees gives x = 12 sin 60 ≈ 10.39 and z =
					// 12 cos 60 = 6.
					float angle = (w * 3 + i) * 60 * Mathf.Deg2Rad;
					MDenemySpawner spawner = Obj("spawner" + w + i, events.transform, 12 * (float)System.Math.Sin(angle), 0, 12 * (float)System.Math.Cos(angle)).AddComponent<MDenemySpawner>();
					// The middle spawner of each wave gets a zombie and the other two get plants.
					// Enemy builds a new prefab for every spawner, six in all.
					spawner.enemy = Enemy(i == 1 ? enemyType.Zombie : enemyType.Plant, drops);
					events.eventWaves[w].spawners[i] = spawner.gameObject;
				}
			}
			return essentials.transform;
		}

		/// <summary>
		/// A named object with a GUITexture rect and a Joystick component.
		/// </summary>
		static Joystick Stick(string name, float x, float y, float w, float h)
		{
			GameObject go = Obj(name);
			Gui(go, x, y, w, h);
			return go.AddComponent<Joystick>();
		}

		/// <summary>
		/// A 3D pad under the HUD at the given x, with y 0 and z -0.047 in HUD space. It is tied to
		/// its on-screen joystick and has an activeTap child renderer.
		/// </summary>
		static MD3dJoystick Nob(string name, Transform hud, float x, Joystick target, bool alsoFire)
		{
			MD3dJoystick nob = Obj(name, hud, x, 0, -0.047f).AddComponent<MD3dJoystick>();
			nob.targetJoystick = target;
			nob.alsoFire = alsoFire;
			nob.activeTap = Look(Obj("activeTap", nob.transform));
			return nob;
		}

		// the player's dragon, its controller, damage trigger, camera target and effects
		static MDcharacterController Pawn(Transform essentials, Joystick left, Joystick right, Joystick pad, fireButton fire)
		{
			// The pawn carries the Player tag and the Ignore Raycast layer; the visible model is
			// the separate character child.
			GameObject pawn = Obj("pawn", essentials);
			pawn.tag = "Player";
			pawn.layer = ignoreRaycast;
			// The body sphere is centred 0.5 above the pawn's origin.
			SphereCollider body = pawn.AddComponent<SphereCollider>();
			body.center = new Vector3(0, 0.5f, 0);
			Anim(pawn, "walkSoundEvents");
			GameObject character = Obj("character", pawn.transform);
			// Idle is listed first, so Anim makes it the default clip.
			Anim(character, "idle", "walk", "fireWalk", "fireIdle", "jump");
			MDPlayer player = pawn.AddComponent<MDPlayer>();
			player.pawn = character;
			player.meshes = new[] { Look(character) };
			player.skins = new Material[8];
			// Eight skins, named skin0 to skin7.
			for (int i = 0; i < 8; i++) player.skins[i] = new Material("skin" + i);
			player.ghostMaterial = new Material("ghost");
			player.bullMaterial = new Material("bull");
			// These three lookups depend on the HUD texts and health bar built earlier in Level.
			player.healthBar3D = GameObject.Find("healthBar").transform;
			player.lifes3D = GameObject.Find("lifes3D").GetComponent<TextMesh>();
			player.scores3D = GameObject.Find("score3D").GetComponent<TextMesh>();
			player.soundDamage = Obj("damageSound", pawn.transform);
			Audio(player.soundDamage, "damage");
			MDonFire onFire = Obj("onFire", pawn.transform).AddComponent<MDonFire>();
			onFire.particles = new[] { onFire.gameObject.AddComponent<ParticleSystem>() };
			onFire.meshes = new[] { Look(Obj("flames", onFire.transform)) };
			// The flames start hidden.
			onFire.meshes[0].enabled = false;
			onFire.SFX = new AudioClip("fire");
			player.onFireFX = onFire.gameObject;

			MDcharacterController controller = pawn.AddComponent<MDcharacterController>();
			controller._controllMode = controllMode.launched;
			controller.walkJoy = left;
			controller.lookJoy = right;
			controller.lookPad = pad;
			controller.fire = fire;
			controller.playerPawn = character;
			controller.targeter = Obj("targeter", pawn.transform);
			controller.COG = Obj("COG", pawn.transform, 0, 0.5f, 0);
			controller.blobShadow = Look(Obj("shadow", pawn.transform));
			controller.shadowJump = new Color(0, 0, 0, 0.2f);
			// The aim target hangs off Essentials, not the pawn, starting 10 units ahead on z, so
			// it is not moved by the pawn's transform.
			controller.target = Obj("aimTarget", essentials, 0, 0, 10).transform;
			controller.soundWalk = Obj("walkSound", pawn.transform);
			Audio(controller.soundWalk, "step");
			controller.soundWalk.AddComponent<MDsfxVolume>();
			controller.FXjump = Obj("jumpFX", pawn.transform);
			controller.FXfallAnimation = Obj("fallFX", pawn.transform);
			Anim(controller.FXfallAnimation, "fall");
			// The fall effect object carries both the fall animation and a particle system.
			controller.FXfallParticle = controller.FXfallAnimation.AddComponent<ParticleSystem>();
			controller.SFXjumpBegin = new AudioClip("jumpBegin");
			controller.SFXjumpEnd = new AudioClip("jumpEnd");
			// A separate trigger sphere of radius 0.7, at the same 0.5 height as the body. It is
			// tagged playerDamageTrigger and also put on the Ignore Raycast layer.
			GameObject trigger = Obj("damageTrigger", pawn.transform);
			trigger.tag = "playerDamageTrigger";
			trigger.layer = ignoreRaycast;
			SphereCollider sphere = trigger.AddComponent<SphereCollider>();
			sphere.isTrigger = true;
			sphere.center = new Vector3(0, 0.5f, 0);
			sphere.radius = 0.7f;
			trigger.AddComponent<MDplayerDmgTrigger>();
			controller.dmgTrigger = sphere;
			// Camera target 0.5 up and 5 ahead of the pawn.
			Obj("camTarget", pawn.transform, 0, 0.5f, 5);
			Obj("arrow", pawn.transform, 0, 2, 0).AddComponent<lookAt>();
			return controller;
		}

		// the basic weapon and the ones power-ups hand over: bullets, grenades and the beam
		static void Weapons(MDcharacterController controller)
		{
			// The weapons master, and every weapon under it, are children of the pawn.
			MDweaponsMaster master = Obj("weaponsMaster", controller.transform).AddComponent<MDweaponsMaster>();
			// Bullet prefab: a Rigidbody root with a child pawn that carries a trigger sphere of
			// radius 0.2. It has speed 1 and lifeTime 20.
			GameObject bullet = Obj("bullet");
			bullet.AddComponent<Rigidbody>();
			bullet.AddComponent<rigidBodyTool>();
			MDbullet shot = bullet.AddComponent<MDbullet>();
			shot.pawn = Obj("bulletPawn", bullet.transform).transform;
			SphereCollider ball = shot.pawn.gameObject.AddComponent<SphereCollider>();
			ball.isTrigger = true;
			ball.radius = 0.2f;
			shot.speed = 1;
			shot.lifeTime = 20;
			Engine.Prefab(bullet);

			// Grenade prefab: the napalmPawn child has the throw animation, a trigger sphere of
			// radius 0.4 and the explosion to play. A sibling damage zone deals 3 damage with
			// frequency 1.
			GameObject grenade = Obj("grenade");
			MDnapalm napalm = Obj("napalmPawn", grenade.transform).AddComponent<MDnapalm>();
			Anim(napalm.gameObject, "throw");
			SphereCollider shell = napalm.gameObject.AddComponent<SphereCollider>();
			shell.isTrigger = true;
			shell.radius = 0.4f;
			napalm.pawn = Look(napalm.gameObject);
			GameObject blast = Obj("explosion", grenade.transform);
			Anim(blast, "explode");
			blast.AddComponent<MDexplosion>();
			napalm.animationsToPlay = new[] { blast };
			napalm.particlesToPlay = new[] { blast.AddComponent<ParticleSystem>() };
			MDdamageZone burn = Obj("napalmDamage", grenade.transform).AddComponent<MDdamageZone>();
			burn.weapon = false;
			burn.damage = 3;
			burn.damageFrequency = 1;
			SphereCollider area = burn.gameObject.AddComponent<SphereCollider>();
			area.isTrigger = true;
			area.radius = 2;
			// The burn area of radius 2 starts disabled and is handed to the napalm as its
			// damageTrigger.
			area.enabled = false;
			napalm.damageTrigger = area;
			napalm.SFXexplosion = new AudioClip("explosion");
			Engine.Prefab(grenade);

			// Four weapons and their shot intervals: basic is infinite at 0.15; the machine gun is
			// ammo-limited at 0.05 with ammoToEnd 60 and bulletsCount 20; the napalm thrower is
			// timed at 0.5 and fires grenades; the beam is timed at 0.1 with no ammo object.
			GameObject basic = Weapon(master, controller, "basicWeapon", weaponType.Infinite, bullet, 0.15f);
			GameObject gun = Weapon(master, controller, "machineGun", weaponType.AmmoDepend, bullet, 0.05f);
			gun.GetComponent<MDweapon>().ammoToEnd = 60;
			gun.GetComponent<MDweapon>().bulletsCount = 20;
			GameObject thrower = Weapon(master, controller, "napalmThrower", weaponType.TimeDepend, grenade, 0.5f);
			thrower.GetComponent<MDweapon>().granade = true;
			thrower.GetComponent<MDweapon>().secondsToDeactivate = 10;
			GameObject beam = Weapon(master, controller, "beam", weaponType.TimeDepend, null, 0.1f);
			MDweapon beamWeapon = beam.GetComponent<MDweapon>();
			// The chained assignment sets both beam and holder to true.
			beamWeapon.beam = beamWeapon.holder = true;
			beamWeapon.secondsToDeactivate = 10;
			// The beam deals damage through its own zone: 2 damage, tied to the controller, with a
			// glow renderer and an effect child.
			MDdamageZone zone = beam.AddComponent<MDdamageZone>();
			zone.character = controller;
			zone.beam = true;
			zone.damage = 2;
			zone.fxPawn = Look(Obj("beamGlow", beam.transform));
			zone.SPECIAL_A_beamFX = Obj("beamFX", beam.transform);
			zone.SFX = new AudioClip("beam");
			CapsuleCollider ray = beam.AddComponent<CapsuleCollider>();
			ray.isTrigger = true;
			// Direction 2 lays the capsule along the local z axis.
			ray.direction = 2;
			master.basicWeapon = basic;
			// The order fixes the indexes: 0 basic, 1 machineGun, 2 napalmThrower, 3 beam. The
			// weapon-set power-ups carry weaponID 1, 2 and 3.
			master.weapons = new[] { basic, gun, thrower, beam };
		}

		static GameObject Weapon(MDweaponsMaster master, MDcharacterController controller, string name, weaponType type, GameObject ammo, float frequency)
		{
			// Each weapon sits 0.5 up and 0.5 ahead of the master, with a spawn point 0.5 further
			// ahead and a muzzle flash child.
			MDweapon weapon = Obj(name, master.transform, 0, 0.5f, 0.5f).AddComponent<MDweapon>();
			weapon.weaponName = name;
			weapon._weaponType = type;
			weapon.character = controller;
			weapon.ammoObject = ammo;
			weapon.shootFrequency = frequency;
			weapon.shootSpawn = new[] { Obj("spawn", weapon.transform, 0, 0, 0.5f).transform };
			weapon.muzzleFlash = Obj("muzzleFlash", weapon.transform).AddComponent<ParticleSystem>();
			// Every weapon shares the HUD's cooldownBar, so the HUD must already exist. The shot
			// sound is named after the weapon, for example machineGunShot.
			weapon.cooldownBar = GameObject.Find("cooldownBar").transform;
			weapon.SFX = new AudioClip(name + "Shot");
			return weapon.gameObject;
		}

		// a plant or a zombie that walks to the player
		static GameObject Enemy(enemyType type, GameObject[] drops)
		{
			// The prefab is named after the enum value, Plant or Zombie.
			GameObject enemy = Obj(type.ToString());
			enemy.tag = "Enemy";
			BoxCollider box = enemy.AddComponent<BoxCollider>();
			box.center = new Vector3(0, 0.5f, 0);
			enemy.AddComponent<NavMeshAgent>();
			enemy.AddComponent<GCNenemyComponent>();
			MDAIhandler ai = enemy.AddComponent<MDAIhandler>();
			ai._enemyType = type;
			// Plants give a reward of 10 and zombies 20. Both have 3 hit points, speed 1.5 and a
			// drop percent of 20.
			ai.reward = type == enemyType.Plant ? 10 : 20;
			ai.hitPoints = 3;
			ai.speed = 1.5f;
			ai.dropPercent = 20;
			ai.drops = drops;
			// The GCNenemyComponent added above is shared by the AI handler and the
			// navMeshDestination.
			ai.network = enemy.GetComponent<GCNenemyComponent>();
			ai.enemyPawn = Obj("enemyPawn", enemy.transform);
			Anim(ai.enemyPawn, "idle", "die");
			enemy.AddComponent<navMeshDestination>().network = ai.network;
			Engine.Prefab(enemy);
			return enemy;
		}

		// one power-up of each kind, and a weapon set for each weapon that can be picked up
		static GameObject[] PowerUps()
		{
			// Eight kinds, with weaponSet listed three times so that each pickable weapon has one.
			powerUpType[] kinds = { powerUpType.healthRestore, powerUpType.weaponSet, powerUpType.weaponSet, powerUpType.weaponSet, powerUpType.addLife, powerUpType.bullMode, powerUpType.ghostMode, powerUpType.timeWarp };
			GameObject[] drops = new GameObject[kinds.Length];
			int weapon = 0;
			for (int i = 0; i < kinds.Length; i++)
			{
				MDpowerUp power = Obj(kinds[i].ToString()).AddComponent<MDpowerUp>();
				power._powerUpType = kinds[i];
				// The pre-increment numbers the weapon sets 1, 2 and 3; the other kinds keep the
				// default weaponID.
				if (kinds[i] == powerUpType.weaponSet) power.weaponID = ++weapon;
				// lifesToAdd and timeTime are set alike on every kind.
				power.lifesToAdd = 1;
				power.timeTime = 5;
				power.dieFX = power.gameObject.AddComponent<ParticleSystem>();
				power.SFXpickUp = new AudioClip("pickUp");
				SphereCollider sphere = power.gameObject.AddComponent<SphereCollider>();
				sphere.isTrigger = true;
				sphere.center = new Vector3(0, 0.5f, 0);
				// A child that spins about y at speed 2.
				simplyRotate spin = Obj("spin", power.transform).AddComponent<simplyRotate>();
				spin.rotY = true;
				spin.Yspeed = 2;
				Engine.Prefab(power.gameObject);
				drops[i] = power.gameObject;
			}
			return drops;
		}
	}
}
