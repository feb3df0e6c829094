/*
 * Plays the first level's scripted parts: a cutscene that runs on a timeline, switches that fire
 * their actions and chain on, objects governed by saved keys, and the NPC conversation by click
 * and by tap. Each test opens a Session with Level or Menu and mostly steps time forward with
 * waits, checking objects, camera names, texts and sounds at each step.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Session;

namespace Tests
{
	public class LevelTests
	{
		[Fact]
		public void CutsceneRunsItsKeyFramesAndHandsTheCameraBack()
		{
			using (Session s = Level())
			{
				GameObject actor = GameObject.Find("actor");
				Vector3 home = actor.transform.position;
				// At 0.1 s the movie has not yet shown the speech bubble.
				s.Run("wait 0.1");
				Assert.Null(GameObject.Find("actorBubble"));
				s.Run("wait 1");
				// One second in, the first movie camera is active, the actor waves and a fanfare
				// plays on a sound channel.
				Assert.Equal("movieCam0", Camera.main.name);
				Assert.Equal("wave", actor.animation.current);
				Assert.Contains(MDsoundPlayer.Instance.channels, c => c.source.clip != null && c.source.clip.name == "fanfare" && c.source.isPlaying);
				s.Run("wait 1");
				Assert.Equal("Look out, dragon!", s.Text("actorLine"));
				Assert.True(actor.transform.position.x < home.x);
				s.Run("wait 1");
				Assert.Null(GameObject.Find("actorBubble"));
				Assert.Equal("idle", actor.animation.current);
				Assert.DoesNotContain(MDsoundPlayer.Instance.channels, c => c.source.clip != null && c.source.clip.name == "fanfare" && c.source.isPlaying);
				// By 3 s the bubble is gone, the fanfare has stopped and the movie has set switch
				// 1 to 2.
				Assert.Equal(2, MDactionManager.Instance.switches[1].switchValue);
				s.Run("wait 1");
				Assert.Equal("movieCam1", Camera.main.name);
				s.Run("wait 1");
				// At 5 s the camera returns to "Main Camera" and movieCam1 is turned off; a second
				// later the movie object is gone.
				Assert.Equal("Main Camera", Camera.main.name);
				Assert.False(GameObject.Find("movieCam1").camera.enabled);
				s.Run("wait 1");
				Assert.Null(GameObject.Find("movie"));
				// The actor is back at its starting place once the later frames have run.
				s.Run("wait 5");
				Assert.Equal(home, actor.transform.position);
			}
		}

		[Fact]
		public void SwitchesTestTheirConditionsActAndChain()
		{
			using (Session s = Level())
			{
				// After 4 seconds the switch actions have played the gong and gate and removed the
				// barrier, secret, rock and bridge.
				s.Run("wait 4");
				Assert.True(GameObject.Find("gong").audio.isPlaying);
				Assert.True(GameObject.Find("gate").animation.isPlaying);
				Assert.Null(GameObject.Find("barrier"));
				Assert.Null(GameObject.Find("secret"));
				Assert.True(GameObject.Find("crate(Clone)") != null);
				Assert.Null(GameObject.Find("rock"));
				Assert.Null(GameObject.Find("bridge"));
				Assert.Null(GameObject.Find("eventManager"));
				s.Run("wait 1.5");
				Assert.Equal("TraininG", s.Text("dialogTitle"));
				s.Run("click confirmButton");
				// Five plant kills meet the training goal, which brings the bridge back.
				for (int i = 0; i < 5; i++) MDeventManager.Instance.reportEnemy(enemyType.Plant);
				s.Run("wait 1");
				Assert.Equal("SucceSS", s.Text("dialogTitle"));
				Assert.True(GameObject.Find("bridge") != null);
				Assert.Null(GameObject.Find("eventManager"));
				s.Run("click confirmButton", "wait 1");
				Assert.Null(GameObject.Find("dialog"));
			}
		}

		[Fact]
		public void SavedKeysDecideWhatTheirObjectsDo()
		{
			using (Session s = Level())
			{
				s.Run("wait 0.1");
				Assert.True(GameObject.Find("shownByKey") != null);
				Assert.Null(GameObject.Find("hiddenByKey"));
				Assert.True(GameObject.Find("keySound").audio.isPlaying);
				Assert.False(GameObject.Find("keyColliderOff").collider.enabled);
				Assert.True(GameObject.Find("keyColliderOn").collider.enabled);
			}
			// With lvl02 and ach01 saved, the keyed objects act the other way round: shownByKey is
			// hidden and keyColliderOff keeps its collider.
			using (Session s = Menu("desktop", "lvl02", 1, "ach01", 1))
			{
				s.Run("click level1", "click playButton", "wait 3");
				Assert.Null(GameObject.Find("shownByKey"));
				Assert.True(GameObject.Find("keyColliderOff").collider.enabled);
			}
		}

		[Fact]
		public void TalkingToTheNpcStepsThroughItsLinesAndEnds()
		{
			using (Session s = Level())
			{
				// Six seconds reach the training dialog, which is confirmed before the NPC is
				// clicked.
				s.Run("wait 6", "click confirmButton", "click NPCtalk");
				Assert.Equal("Hello, dragon!", s.Text("NPCline"));
				Assert.Null(GameObject.Find("NPCtalk"));
				s.Run("wait 2");
				Assert.True(GameObject.Find("NPC").transform.forward.z < -0.5f);
				s.Run("click nextButton");
				Assert.Equal("Plants and zombies took the garden.", s.Text("NPCline"));
				// The two further clicks on next end the talk; clicking NPCtalk again starts over
				// at the first line.
				s.Run("click nextButton", "click nextButton");
				Assert.Null(GameObject.Find("NPCdialog"));
				s.Run("click NPCtalk");
				Assert.Equal("Hello, dragon!", s.Text("NPCline"));
			}
		}

		[Fact]
		public void OnTheTouchGameATapTalksToTheNpcAsAClickDoes()
		{
			using (Session s = Level("IPhonePlayer"))
			{
				// Each tap is a touch followed by an untouch; a named touch lands on the point
				// that Locate finds over that object.
				s.Run("wait 6", "touch confirmButton", "untouch", "touch NPCtalk", "untouch");
				Assert.Equal("Hello, dragon!", s.Text("NPCline"));
				s.Run("touch nextButton", "untouch", "touch nextButton", "untouch", "touch nextButton", "untouch");
				Assert.Null(GameObject.Find("NPCdialog"));
			}
		}
	}
}
