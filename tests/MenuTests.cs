/*
 * Drives the game through the Session harness, which gives each test its own settings file, routes
 * printed output into a log and fails on Dispose if any script error was counted. Each test plays
 * scripted waits, clicks, touches and typing from start-up or the main menu, then checks scene
 * names, text meshes, transforms, saved settings and the log. Menu seeds the player name "Smaug",
 * so tests built on it skip the first-run name dialog. The harness also turns off parallel test
 * runs, so tests do not overlap on the shared static game state they read.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Session;

namespace Tests
{
	public class MenuTests
	{
		[Fact]
		public void StartUpGoesThroughTheLoaderToTheMenuKeepingTheData()
		{
			using (Session s = new Session())
			{
				s.Run("wait 0.1");
				MDdata data = MDdata.Instance;
				Assert.True(GameCenterBinding.isPlayerAuthenticated());
				s.Run("wait 3");
				Assert.Equal("sceneLoader", Application.loadedLevelName);
				// The bar's scale is read after a later wait, so the reference is taken while the
				// loader scene is still present.
				Transform bar = GameObject.Find("statusBar").transform;
				s.Run("wait 1.1");
				Assert.True(bar.localScale.x > 0.1f);
				s.Run("wait 0.5");
				Assert.Equal("MainMenu", Application.loadedLevelName);
				Assert.Contains("Loading complete!", s.log.ToString());
				Assert.Same(data, MDdata.Instance);
				Assert.True(GameObject.Find("MDdata") != null);
				Assert.Null(GameObject.Find("sceneLoader"));
			}
		}

		[Fact]
		public void MenuShowsNameRecordsAndFadesInTheIdleTheme()
		{
			// The seeded record0 and record1 fill the first two score slots, and the unseeded
			// slots show "0". The seeded music volume is the level the theme should fade up to.
			using (Session s = Menu("desktop", "record0", 900, "record1", 40, "musicVolume", 50))
			{
				Assert.Equal("Smaug", s.Text("pName"));
				Assert.Equal(new[] { "900", "40", "0", "0", "0" }, Enumerable.Range(1, 5).Select(i => s.Text("pscore0" + i)));
				s.Run("wait 6");
				AudioSource music = GameObject.Find("musicA").audio;
				Assert.Equal("idleTheme0", music.clip.name);
				Assert.True(music.isPlaying);
				Assert.InRange(music.volume, 0.45f, 0.5f);
				// The scale and camera depth here differ from the basic values checked in the next
				// test, where the iPhone player keeps scale 1 and depth -10.
				Assert.Equal(0.714807f, GameObject.Find("dialogPivot").transform.localScale.x, 4);
				Assert.Equal(-10.64528f, Camera.main.transform.position.z, 4);
			}
		}

		[Fact]
		public void SmallScreenKeepsTheBasicPlacement()
		{
			using (Session s = Menu("IPhonePlayer"))
			{
				Assert.Equal(1f, GameObject.Find("dialogPivot").transform.localScale.x);
				Assert.Equal(-10f, Camera.main.transform.position.z);
			}
		}

		/// <summary>
		/// This is a shorthand for the carousel singleton. It is read fresh on each access, so it
		/// follows whichever menu the current session loaded.
		/// </summary>
		static MDcarouselMenu carousel { get { return MDcarouselMenu.Instance; } }

		[Fact]
		public void TappingAnElementSelectsItAndTurnsBothMenus()
		{
			using (Session s = Menu())
			{
				Color bg = carousel.blackBG.material.color;
				s.Run("click 0_arena");
				Assert.Equal(0, carousel.step);
				// Selecting an element dims the black background at once. The rotations are
				// checked only after six seconds, and 5 degrees is the tolerance for still being
				// in motion.
				Assert.True(carousel.blackBG.material.color.a < bg.a);
				s.Run("wait 6");
				Assert.True(Quaternion.Angle(carousel.transform.rotation, carousel.desiredRotation.rotation) < 5);
				Assert.True(Quaternion.Angle(GameObject.Find("cylinderMenu").transform.rotation, GameObject.Find("arenaRotation").transform.rotation) < 5);
				Assert.Equal(1f, GameObject.Find("0_arena").transform.Find("active").renderer.material.color.a, 2);
				Assert.Equal(0f, GameObject.Find("3_home").transform.Find("active").renderer.material.color.a, 2);
			}
		}

		[Fact]
		public void NextAndPreviousStepAndSkipAsTheCodeSays()
		{
			using (Session s = Menu())
			{
				// The expected steps are the traced results. After 0_arena, ">" gives 1 and a
				// second ">" leaves it at 1. After 5_multiplayer, "<" gives 3, and after 0_arena,
				// "<" wraps to 5.
				s.Run("click 0_arena", "click >");
				Assert.Equal(1, carousel.step);
				s.Run("click >");
				Assert.Equal(1, carousel.step);
				s.Run("click 5_multiplayer", "click <");
				Assert.Equal(3, carousel.step);
				s.Run("click 0_arena", "click <");
				Assert.Equal(5, carousel.step);
			}
		}

		[Fact]
		public void SwipeOfOverFortyPixelsSteps()
		{
			using (Session s = Menu("IPhonePlayer"))
			{
				// A 30 pixel move leaves the step at 5. Going on to 260 makes 60 pixels in all,
				// and the release then steps to 4. A 50 pixel move to the left steps back to 5.
				s.Run("touch 200 150", "touch 230 150");
				Assert.Equal(5, carousel.step);
				s.Run("touch 260 150", "untouch");
				Assert.Equal(4, carousel.step);
				s.Run("touch 200 150", "touch 150 150", "untouch");
				Assert.Equal(5, carousel.step);
			}
		}

		[Fact]
		public void TappingAnArenaAsksAndPlayLoadsItThroughTheLoader()
		{
			using (Session s = Menu())
			{
				s.Run("click arena1");
				Assert.Equal("Garden", s.Text("dialogTitle"));
				Assert.Equal("Such a cute garden... Can\n you trim these plants please?", s.Text("dialogText"));
				Assert.True(GameObject.Find("playButton") != null && GameObject.Find("backButton") != null);
				Assert.Null(GameObject.Find("confirmNameButton"));
				s.Run("click level1");
				Assert.Equal("Garden", s.Text("dialogTitle"));
				s.Run("click backButton");
				Assert.False(MDmainMenuDialog.Instance.showDialog);
				s.Run("click arena1", "click playButton");
				Assert.Equal("sceneLoader", Application.loadedLevelName);
				Assert.Equal("arena1", MDdata.Instance.levelToLoad);
			}
		}

		[Fact]
		public void LockedArenasDoNotAnswerAndOpenOnesDo()
		{
			// Only "ane3" is seeded, so arena3 opens while arena2 stays locked and gives no
			// dialog.
			using (Session s = Menu("desktop", "ane3", 1))
			{
				s.Run("click arena2");
				Assert.False(MDmainMenuDialog.Instance.showDialog);
				Assert.Contains("lock2: locked", Player.Game.Show());
				s.Run("click arena3");
				Assert.Equal("Cemetery", s.Text("dialogTitle"));
				Assert.DoesNotContain("lock3: locked", Player.Game.Show());
			}
		}

		[Fact]
		public void FirstRunAsksTheNameAndStoresWhatIsTyped()
		{
			using (Session s = new Session())
			{
				s.Run("wait 5");
				Assert.Equal("HellO!", s.Text("dialogTitle"));
				Assert.Equal("Enter your name below:", s.Text("dialogText"));
				Assert.True(GameObject.Find("confirmNameButton") != null);
				Assert.Null(GameObject.Find("playButton"));
				// The backspaces run before the text is typed, and the stored name is the typed
				// text cut to its first 15 characters.
				s.Run("type \\b\\b\\b\\bSmaug the Magnificent", "click confirmNameButton");
				Assert.Equal("Smaug the Magni", s.Text("pName"));
				Assert.Equal("Smaug the Magni", PlayerPrefs.GetString("playerName"));
				Assert.False(MDmainMenuDialog.Instance.showDialog);
			}
		}

		[Fact]
		public void CameraAndDifficultyStepAndStopAtTheEnds()
		{
			// The settings path outlives the first session, so the second session reads what the
			// first one saved and shows that camera and difficulty persist.
			string prefs;
			using (Session s = Menu())
			{
				prefs = s.prefs;
				s.Run("click cam<");
				Assert.Equal("dynamic", s.Text("camMode"));
				s.Run("click cam<", "click cam<");
				Assert.Equal("static", s.Text("camMode"));
				s.Run("click cam>");
				Assert.Equal("dynamic", s.Text("camMode"));
				s.Run("click dif>", "click dif>");
				Assert.Equal("hard", s.Text("difMode"));
				s.Run("click dif<", "click dif<", "click dif<");
				Assert.Equal("easy", s.Text("difMode"));
			}
			using (Session s = new Session(prefs: prefs))
			{
				s.Run("wait 5");
				Assert.Equal("dynamic", s.Text("camMode"));
				Assert.Equal("easy", s.Text("difMode"));
			}
		}

		[Fact]
		public void DraggingAVolumeThumbMovesItByFourWithinBounds()
		{
			// The sfx volume is seeded at 94 so that its three move events run into the upper
			// bound. The assertion expects 100, not a value past it.
			using (Session s = Menu("IPhonePlayer", "sfxVolume", 94))
			{
				Transform thumb = GameObject.Find("THmusic").transform;
				float x = thumb.localPosition.x;
				s.Run("touch THmusic");
				// Later touch positions are offsets from where the touch on the thumb landed, so
				// the drag starts on the thumb itself.
				Vector2 at = Input.touches[0].position;
				s.Run("touch " + (at.x + 5) + " " + at.y, "touch " + (at.x + 10) + " " + at.y, "untouch");
				Assert.Equal(78, MDdata.Instance.musicVolume);
				Assert.True(thumb.localPosition.x > x);
				s.Run("touch THsfx");
				at = Input.touches[0].position;
				s.Run("touch " + (at.x + 5) + " " + at.y, "touch " + (at.x + 10) + " " + at.y, "touch " + (at.x + 20) + " " + at.y, "untouch");
				Assert.Equal(100, MDdata.Instance.sfxVolume);
			}
		}

		[Fact]
		public void TappingAWonSkinDressesThePawnAndALockedOneDoesNothing()
		{
			using (Session s = Menu("desktop", "skin3", 1))
			{
				s.Run("click skin3");
				MDdragonCustomize skins = MDdragonCustomize.Instance;
				Assert.Equal("Plant Exterminator", s.Text("skinName"));
				// The dressed pawn must share the exact skin material object, not just an equal
				// one.
				Assert.Same(skins.skins[3], skins.examplePawn[0].material);
				Assert.Equal(3, MDdata.Instance.currentSkin);
				Assert.True(skins.objectPawn.animation.isPlaying);
				// skin4 was never seeded as won, so tapping it leaves the current skin at 3.
				s.Run("click skin4");
				Assert.Equal(3, MDdata.Instance.currentSkin);
			}
		}

		[Fact]
		public void GameCenterSiteAndMultiplayerButtons()
		{
			using (Session s = Menu())
			{
				// A score is reported before the clicks, so the leaderboard listing printed to the
				// log has one entry to show.
				GameCenterBinding.reportScore(1200, "3");
				s.Run("click gameCenterButtonL", "click gameCenterButtonA", "click WWW", "click changeMultiplayerRole");
				string log = s.log.ToString();
				Assert.Contains("Game Center leaderboards (AllTime): 1", log);
				Assert.Contains("  3: 1200", log);
				Assert.Contains("Game Center achievements: 0", log);
				Assert.Contains("OpenURL: http://www.studio.example", log);
				Assert.True(MDdata.Instance.isServer);
			}
		}
	}
}
