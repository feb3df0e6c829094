/*
 * Runs the arena scene through the player's text commands and checks walking, aiming, weapons,
 * enemies, power-ups and their timers on desktop and touch set-ups. Each test opens a Session with
 * Arena or Playing, feeds commands through s.Run, and reads the result back from named objects,
 * component fields and the texts that Session.Text returns. Each input command from Player.Game
 * runs 25 frames in total before the next one, so an assertion placed right after it sees the
 * settled outcome. The pawn and controller properties and Drop look objects up on every use, so
 * they always reach the scene that is currently loaded.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Session;

namespace Tests
{
	public class ArenaTests
	{
		/// <summary>
		/// Found by name on every read instead of being cached, so a scene loaded again still
		/// yields its own pawn.
		/// </summary>
		static Transform pawn { get { return GameObject.Find("pawn").transform; } }
		static MDcharacterController controller { get { return GameObject.Find("pawn").GetComponent<MDcharacterController>(); } }

		// a power-up of the kind (a weapon set: for that weapon), dropped where the player stands
		static MDpowerUp Drop(powerUpType kind, int weaponID = 0)
		{
			// First throws when no drop in the spawner's enemy list matches both kind and weapon
			// ID; the default ID of 0 is the one the non-weapon kinds use here.
			GameObject prefab = Find<MDenemySpawner>("spawner00").enemy.GetComponent<MDAIhandler>().drops.First(d => d.GetComponent<MDpowerUp>()._powerUpType == kind && d.GetComponent<MDpowerUp>().weaponID == weaponID);
			return ((GameObject)Object.Instantiate(prefab, pawn.position, Quaternion.identity)).GetComponent<MDpowerUp>();
		}

		[Fact]
		public void ArenaWaitsOnTheEventDialogAndConfirmStartsIt()
		{
			// The pref pair currentSkin = 2 must show up as the skin2 material on the character.
			using (Session s = Arena("desktop", "currentSkin", 2))
			{
				Assert.Equal("skin2", GameObject.Find("character").renderer.material.name);
				Assert.Equal("EvenT", s.Text("dialogTitle"));
				Assert.Equal("Kill them alL!", s.Text("dialogText"));
				Assert.Null(GameObject.Find("LeftJoystick"));
				Assert.Null(GameObject.Find("restartButton"));
				Transform main = GameObject.Find("main").transform;
				Vector3 start = pawn.position;
				// Until the dialog is confirmed, a second of full forward axis leaves the pawn
				// exactly where it started.
				s.Run("axis Vertical 1", "wait 1");
				Assert.Equal(start, pawn.position);
				// The height of "main" before confirming; after confirming it has to sink by more
				// than 4 units.
				float hidden = main.position.y;
				s.Run("axis Vertical 0", "click confirmButton", "wait 2");
				Assert.Null(GameObject.Find("dialog"));
				Assert.True(main.position.y < hidden - 4);
				Assert.StartsWith("battleTheme", GameObject.Find("musicA").audio.clip.name);
				// The timer has no zero padding: two seconds after the start it reads "0:2".
				Assert.Equal("0:2", s.Text("timer"));
				Assert.Equal(3, enemies.Length);
				Assert.Equal("arena1", MDdata.Instance.currentLevel);
			}
			// on a small screen the desktop game hides the jump button as well
			using (Session s = Arena("desktop 480x320"))
				Assert.Null(GameObject.Find("jumpButton"));
		}

		[Fact]
		public void TouchGamePlacesTheVirtualJoysticks()
		{
			using (Session s = Arena("IPhonePlayer"))
			{
				// The exact left joystick zone for the default 480x320 touch screen; the right
				// joystick and fire button share one zone.
				Assert.Equal(new Rect(45.53f, 11.1f, 100, 100), Find<GUITexture>("LeftJoystick").pixelInset);
				Assert.Equal(Find<GUITexture>("RightJoystick").pixelInset, Find<GUITexture>("fireButton").pixelInset);
				Assert.True(GameObject.Find("jumpButton") != null);
				// The left pad's world position, projected through the GUI camera to screen
				// pixels, must lie inside the left joystick zone, so what the player sees sits
				// where the touches are read.
				Vector3 pad = GameObject.Find("GUIcamera").camera.WorldToScreenPoint(GameObject.Find("joystickBGL").transform.position);
				Assert.True(Find<GUITexture>("LeftJoystick").pixelInset.Contains(pad));
			}
		}

		[Fact]
		public void DesktopWalksFiresAndJumps()
		{
			using (Session s = Playing())
			{
				// One second of full forward axis carries the pawn more than 3 units along z.
				s.Run("axis Vertical 1", "wait 1", "axis Vertical 0");
				Assert.True(pawn.position.z > 3);
				Assert.True(Vector3.Distance(Camera.main.transform.position, GameObject.Find("character").transform.position) < 3);
				s.Run("press Fire1");
				Assert.True(controller.isFiring);
				Assert.Equal("fireIdle", GameObject.Find("character").animation.current);
				// Press and release are separate commands, and each one settles, so the jump has
				// started by the time isJumping is read.
				s.Run("release Fire1", "press Jump", "release Jump");
				Assert.True(controller.isJumping);
				Assert.Equal("jump", GameObject.Find("character").animation.current);
				// The landing effect is already playing 0.3 s in, and the jump is over 0.5 s after
				// that.
				s.Run("wait 0.3");
				Assert.True(GameObject.Find("fallFX").GetComponent<ParticleSystem>().isPlaying);
				s.Run("wait 0.5");
				Assert.False(controller.isJumping);
			}
		}

		[Fact]
		public void StaticCameraAimsWithTheMouseOnTheGround()
		{
			using (Session s = Playing("desktop", "cameraMode", "static"))
			{
				// On the 1024x768 desktop screen, x 1000 lies far right of the centre at 512, and
				// y 384 is mid-height, so the aim point and the pawn's facing swing towards +x.
				s.Run("mouse 1000 384", "wait 1");
				Assert.True(controller.target.position.x > 1);
				Assert.True(pawn.forward.x > 0.5f);
				s.Run("axis Horizontal -1", "wait 1", "axis Horizontal 0", "wait 1");
				Assert.True(pawn.position.x < -3);
				// The camera follows the pawn at the same x and 0.8 behind in z; the last argument
				// is the number of decimal places compared.
				Assert.Equal(pawn.position.x, Camera.main.transform.position.x, 1);
				Assert.Equal(pawn.position.z - 0.8f, Camera.main.transform.position.z, 1);
			}
		}

		[Fact]
		public void TouchJoysticksWalkAimAndFireWithTheDynamicCamera()
		{
			using (Session s = Playing("IPhonePlayer", "cameraMode", "dynamic"))
			{
				Vector3 nob = GameObject.Find("joystickBGL").transform.position;
				// (95, 61) lies inside the left joystick zone, which spans x 45.53 to 145.53 and y
				// 11.1 to 111.1; moving the touch to (95, 100), 39 pixels higher, pushes forward
				// and drags the pad graphic with it.
				s.Run("touch 95 61", "touch 95 100", "wait 1");
				Assert.True(pawn.position.z > 2);
				Assert.NotEqual(nob, GameObject.Find("joystickBGL").transform.position);
				// A touch at (385, 61) fires at once; dragging it 45 pixels right to (430, 61)
				// also turns the aim towards +x.
				s.Run("untouch", "touch 385 61", "touch 430 61");
				Assert.True(controller.isFiring);
				s.Run("wait 1");
				Assert.True(pawn.forward.x > 0.5f);
				Assert.Equal(GameObject.Find("camTarget").transform.position.x, Camera.main.transform.position.x, 0);
				// A single touch at (430, 160) starts a jump.
				s.Run("untouch", "touch 430 160");
				Assert.True(controller.isJumping);
				// going on after a pause brings back the joysticks, not the third person's look pad and fire button
				s.Run("untouch", "pause", "touch restartButton", "untouch", "wait 4");
				Assert.True(Find<Joystick>("RightJoystick").enabled);
				// After resuming in the dynamic camera mode, the look pad and fire button of the
				// third-person mode stay disabled.
				Assert.False(Find<Joystick>("lookPad").enabled || Find<fireButton>("fireButton").enabled);
			}
		}

		[Fact]
		public void TouchThirdPersonAimsWithTheLookPadAndFiresWithTheButton()
		{
			using (Session s = Playing("IPhonePlayer"))
			{
				s.Run("touch 385 61");
				Assert.True(controller.isFiring);
				// (300, 200) is away from the fire button, so firing stops; dragging 170 pixels
				// right pushes the look pad past 0.5 in x and sends the aim target beyond x 10.
				s.Run("untouch", "touch 300 200", "touch 470 200");
				Assert.False(controller.isFiring);
				Assert.True(GameObject.Find("lookPad").GetComponent<Joystick>().position.x > 0.5f);
				Assert.True(controller.target.position.x > 10);
			}
		}

		[Fact]
		public void LargeTouchScreenMovesThePadsAndTheJoysticksFollowThem()
		{
			// On a 1024x768 touch screen the pads move inwards, past x 100, and each joystick zone
			// must still contain its pad.
			using (Session s = Playing("IPhonePlayer 1024x768", "cameraMode", "dynamic"))
			{
				Vector3 pad = GameObject.Find("GUIcamera").camera.WorldToScreenPoint(GameObject.Find("joystickBGL").transform.position);
				Assert.True(Find<GUITexture>("LeftJoystick").pixelInset.Contains(pad));
				Assert.True(pad.x > 100);
				// A touch moved 40 pixels up from (114, 110) walks the pawn forward; the later
				// touches at x 912 and 960 aim right and fire.
				s.Run("touch 114 110", "touch 114 150", "wait 1", "untouch");
				Assert.True(pawn.position.z > 2);
				s.Run("touch 912 105", "touch 960 105");
				Assert.True(controller.isFiring);
				Assert.True(pawn.forward.x > 0.5f);
				s.Run("untouch", "touch 410 200");
				Assert.True(controller.isJumping);
			}
		}

		[Fact]
		public void StandingAndFiringKillsTheEnemyAheadWithReusedBullets()
		{
			using (Session s = Playing())
			{
				// Six seconds of firing kill at least three enemies, yet exactly 10 bullets exist
				// afterwards, and blood projectiles are kept to the kill count up to a limit of
				// 10.
				s.Run("press Fire1", "wait 6");
				Assert.True(int.Parse(s.Text("enemiesD")) >= 3);
				Assert.True(MDPlayer.Instance.score >= 30);
				Assert.Equal(10, Object.FindObjectsOfType<MDbullet>().Length);
				Assert.Equal(System.Math.Min(MDeventManager.Instance.enemiesKilled, 10), Object.FindObjectsOfType<bloodProjectile>().Length);
			}
		}

		[Fact]
		public void PickedUpGunSpendsItsAmmoThenTheBasicWeaponReturns()
		{
			using (Session s = Playing())
			{
				Drop(powerUpType.weaponSet, 1);
				s.Run("wait 0.1");
				Transform bar = GameObject.Find("cooldownBar").transform;
				Assert.True(GameObject.Find("machineGun") != null);
				Assert.Null(GameObject.Find("basicWeapon"));
				// The bar starts full at 1 on pickup, stands between 0.4 and 0.8 after a second of
				// firing, and three seconds later the machine gun is gone and the basic weapon is
				// back.
				Assert.Equal(1f, bar.localScale.x);
				s.Run("press Fire1", "wait 1");
				Assert.InRange(bar.localScale.x, 0.4f, 0.8f);
				s.Run("wait 3");
				Assert.Null(GameObject.Find("machineGun"));
				Assert.True(GameObject.Find("basicWeapon") != null);
			}
		}

		[Fact]
		public void GrenadesBurstOnTheGroundAndRunOutByTime()
		{
			using (Session s = Playing())
			{
				Drop(powerUpType.weaponSet, 2);
				Transform bar = GameObject.Find("cooldownBar").transform;
				s.Run("wait 0.1", "press Fire1", "wait 1");
				MDnapalm grenade = Object.FindObjectsOfType<MDnapalm>().First();
				// A thrown grenade has its pawn disabled and its first particle system playing;
				// the basic weapon comes back within 10 s even though no enemy is aimed at.
				Assert.False(grenade.pawn.enabled);
				Assert.True(grenade.particlesToPlay[0].isPlaying);
				Assert.InRange(bar.localScale.x, 0.8f, 0.95f);
				s.Run("wait 10");
				Assert.True(GameObject.Find("basicWeapon") != null);
			}
		}

		[Fact]
		public void BeamReachesToTheWallAhead()
		{
			using (Session s = Playing())
			{
				Drop(powerUpType.weaponSet, 3);
				s.Run("wait 0.1", "press Fire1");
				GameObject fx = GameObject.Find("beamFX");
				Assert.True(fx != null);
				// The wall is taken to stand at z 19.5; for a beam at z 2 the distance is 17.5, so
				// the effect scales to 5.25 and the capsule's height to 19.25, compared to one
				// decimal place.
				float distance = 19.5f - GameObject.Find("beam").transform.position.z;
				Assert.Equal(distance * 0.3f, fx.transform.localScale.x, 1);
				Assert.Equal(distance * 1.1f, GameObject.Find("beam").GetComponent<CapsuleCollider>().height, 1);
				s.Run("release Fire1");
				Assert.Null(GameObject.Find("beamFX"));
			}
		}

		[Fact]
		public void EnemiesWalkToThePlayerAndHurtHimAsTheyDie()
		{
			using (Session s = Playing())
			{
				// The nearest enemy's distance to the pawn must shrink by more than 3 units in 4
				// seconds.
				float before = enemies.Min(e => Vector3.Distance(e.transform.position, pawn.position));
				s.Run("wait 4");
				Assert.True(enemies.Min(e => Vector3.Distance(e.transform.position, pawn.position)) < before - 3);
				s.Run("wait 5");
				Assert.True(MDPlayer.Instance.health < 100);
				Assert.True(GameObject.Find("healthBar").transform.localScale.x < 1);
				Assert.True(MDeventManager.Instance.enemiesKilled >= 2);
			}
		}

		[Fact]
		public void PeerInTheMatchSendsTheEnemiesToTheirNetworkTarget()
		{
			using (Session s = Playing())
			{
				// "peer join p2" calls peerConnected; from then on each enemy's agent heads to its
				// network target, and after "peer leave p2" it heads to the character again.
				s.Run("axis Vertical 1", "wait 1", "axis Vertical 0", "peer join p2", "wait 1");
				Assert.True(MDdata.Instance.isMultiplayer);
				Assert.All(enemies, e => Assert.Equal(e.network.enemyTarget, e.GetComponent<NavMeshAgent>().destination));
				s.Run("peer leave p2", "wait 1");
				Assert.All(enemies, e => Assert.Equal(GameObject.Find("character").transform.position, e.GetComponent<NavMeshAgent>().destination));
			}
		}

		/// <summary>
		/// Easy and hard speeds of 1.2 and 1.8 sit around the 1.5 that the time-warp test sees as
		/// the normal speed; the damage values are 8 and 12.
		/// </summary>
		[Theory]
		[InlineData("easy", 1.2f, 8)]
		[InlineData("hard", 1.8f, 12)]
		public void DifficultySetsEnemySpeedAndDamage(string difficulty, float speed, int damage)
		{
			using (Session s = Playing("desktop", "difficulty", difficulty))
			{
				MDAIhandler enemy = enemies.First();
				Assert.Equal(speed, enemy.GetComponent<NavMeshAgent>().speed, 3);
				Assert.Equal(damage, enemy.damage);
			}
		}

		[Fact]
		public void KilledEnemyPaysDropsBleedsCountsAndComesBack()
		{
			using (Session s = Playing())
			{
				MDAIhandler enemy = enemies.First(e => e._enemyType == enemyType.Zombie);
				// A drop percent of 100 makes the drop certain, and a damage of 3 kills the zombie
				// with one message; it pays 20 points.
				enemy.dropPercent = 100;
				enemy.SendMessage("takeDamage", 3);
				s.Run("wait 0.1");
				Assert.Equal(20, MDPlayer.Instance.score);
				Assert.Equal("1", s.Text("enemiesD"));
				Assert.Single(Object.FindObjectsOfType<MDpowerUp>());
				Assert.Single(Object.FindObjectsOfType<bloodProjectile>());
				s.Run("wait 1");
				// One second later the same enemy is back, above y -5 and enabled.
				Assert.True(enemy.transform.position.y > -5);
				Assert.True(enemy.enabled);
			}
		}

		[Fact]
		public void HealthLifeAndWeaponPowerUps()
		{
			using (Session s = Playing())
			{
				// Health goes from 100 down to 70 and back to 100 through the health pickup, while
				// the life pickup raises the lives from 3 to 4.
				Hurt(30);
				Drop(powerUpType.healthRestore);
				Drop(powerUpType.addLife);
				s.Run("wait 1.5");
				Assert.Equal(100, MDPlayer.Instance.health);
				Assert.Equal("4", s.Text("lifes3D"));
				Assert.Empty(Object.FindObjectsOfType<MDpowerUp>());
			}
		}

		[Fact]
		public void BullModeBurnsDoublesRewardsKillsByTouchThenEnds()
		{
			using (Session s = Playing())
			{
				Drop(powerUpType.bullMode);
				s.Run("wait 0.1");
				Assert.True(MDPlayer.Instance.bullMode);
				Assert.True(GameObject.Find("flames").GetComponent<Renderer>().enabled);
				MDAIhandler enemy = enemies.First(e => e._enemyType == enemyType.Plant);
				// The plant is placed on the pawn; in bull mode the contact kills it without
				// hurting the player, and at least 20 points come from a kill worth 10 elsewhere.
				enemy.transform.position = pawn.position;
				s.Run("wait 0.1");
				Assert.Equal(100, MDPlayer.Instance.health);
				Assert.True(MDPlayer.Instance.score >= 20);
				s.Run("wait 11");
				Assert.False(MDPlayer.Instance.bullMode);
				Assert.False(GameObject.Find("flames").GetComponent<Renderer>().enabled);
			}
		}

		[Fact]
		public void GhostModeTakesNoDamageForAWhile()
		{
			using (Session s = Playing())
			{
				Drop(powerUpType.ghostMode);
				s.Run("wait 0.1");
				// While ghost mode lasts, 30 damage leaves health at 100 and a bull mode pickup is
				// refused; 11 s later damage counts again.
				Hurt(30);
				Assert.Equal(100, MDPlayer.Instance.health);
				Drop(powerUpType.bullMode);
				s.Run("wait 0.1");
				Assert.False(MDPlayer.Instance.bullMode);
				s.Run("wait 11");
				int health = MDPlayer.Instance.health;
				Hurt(30);
				Assert.Equal(health - 30, MDPlayer.Instance.health);
			}
		}

		[Fact]
		public void TimeWarpSlowsEnemiesAndMusicThenEnds()
		{
			using (Session s = Playing())
			{
				Drop(powerUpType.timeWarp);
				s.Run("wait 2");
				// During the warp the speed is 0.75, half the 1.5 seen once the warp is over.
				Assert.Equal(0.75f, enemies.First().GetComponent<NavMeshAgent>().speed, 3);
				Assert.True(GameObject.Find("musicA").audio.pitch < 0.8f);
				Assert.Contains("Setting camera color to: RGBA(0.000, 0.500, 0.500, 0.500)", s.log.ToString());
				s.Run("wait 4");
				Assert.Equal(1.5f, enemies.First().GetComponent<NavMeshAgent>().speed, 3);
				Assert.True(MDpauseShout.Instance.canChangeRate);
			}
		}

		[Fact]
		public void UntakenPowerUpShrinksAway()
		{
			using (Session s = Playing())
			{
				MDpowerUp power = Drop(powerUpType.addLife);
				// Placed far from the pawn so it is never taken; with a lifetime of 2 it is
				// destroyed within the 3 seconds, and a destroyed Unity object compares equal to
				// null.
				power.transform.position = new Vector3(-15, 0, -15);
				power.lifeTime = 2;
				s.Run("wait 3");
				Assert.True(power == null);
			}
		}
	}
}
