/*
 * Exercises the event manager and the systems it drives: lives and deaths, finish and failure
 * dialogs, records and Game Center reports, medals, combos, goal events, waves, pause and the
 * sound channels. Each test opens a Session, changes the event manager's fields or sends messages
 * to the pawn or enemies, then runs time forward and checks the dialog texts, pref records and
 * GameCenterBinding's stored scores and achievements.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Session;

namespace Tests
{
	public class EventTests
	{
		static MDeventManager events { get { return MDeventManager.Instance; } }
		[Fact]
		public void DeathsCostLivesThenSurvivalEndsWithTheSummaryRecordsAndUnlocks()
		{
			using (Session s = Playing())
			{
				Transform pawn = GameObject.Find("pawn").transform;
				Transform bar = GameObject.Find("healthBar").transform;
				// Moved away from the start so that the respawn at LevelStart can be seen.
				pawn.position = new Vector3(5, 0, 5);
				Hurt(40);
				// The bar's x scale tracks health over 100: 40 damage leaves 60, so the scale is
				// 0.6.
				Assert.Equal(0.6f, bar.localScale.x, 3);
				// Another 60 damage kills the player; lives drop from 3 to 2 and the bar is
				// refilled.
				Hurt(60);
				Assert.Equal("2", s.Text("lifes3D"));
				Assert.Equal(1f, bar.localScale.x, 3);
				Assert.Equal(GameObject.Find("LevelStart").transform.position, pawn.position);
				// Damage right after respawning is ignored, so each later Hurt waits 4 seconds
				// first.
				Hurt(50);
				Assert.Equal(100, MDPlayer.Instance.health);
				// 600 points are given before the last deaths so the record, board reports and
				// unlocks have a score to carry.
				GameObject.Find("pawn").SendMessage("takeReward", 600);
				for (int i = 0; i < 2; i++)
				{
					s.Run("wait 4");
					Hurt(100);
				}
				Assert.Equal("0", s.Text("lifes3D"));
				s.Run("wait 4");
				Hurt(100);
				s.Run("wait 1");
				Assert.Equal("FinisH", s.Text("dialogTitle"));
				int score = MDPlayer.Instance.score;
				// Four deaths in all: the first, two in the loop and the last one, taken with no
				// lives left.
				Assert.Equal("Score: " + score + "\nEnemies: " + events.enemiesKilled + "\nDeaths: 4", s.Text("dialogText"));
				Assert.True(MDdata.Instance.ane2 && MDdata.Instance.ane3 && !MDdata.Instance.ane4);
				Assert.Equal(score, PlayerPrefs.GetInt("record0"));
				// The same final score is reported to the boards "1" and "3".
				Assert.Contains(new System.Collections.Generic.KeyValuePair<string, long>("1", score), GameCenterBinding.scores);
				Assert.Contains(new System.Collections.Generic.KeyValuePair<string, long>("3", score), GameCenterBinding.scores);
				s.Run("click restartButton", "wait 1");
				Assert.Equal("arena1", Application.loadedLevelName);
				Assert.Equal("3", s.Text("lifes3D"));
				Assert.Equal(0, MDPlayer.Instance.score);
				// Confirm the restarted event, pause it, then quit to the main menu, where the
				// record stands in pscore01.
				s.Run("click confirmButton", "pause", "click quitButton", "wait 3");
				Assert.Equal("MainMenu", Application.loadedLevelName);
				Assert.Equal(score.ToString(), s.Text("pscore01"));
				Assert.DoesNotContain("lock2: locked", Player.Game.Show());
			}
		}

		[Fact]
		public void ScoresWinTheMedals()
		{
			using (Session s = Playing())
			{
				GameObject.Find("pawn").SendMessage("takeReward", 5000);
				// 5000 points earn the bronze medal, and 25000 in total earn the golden one.
				Assert.Equal("Bronze Medal", s.Text("messageText"));
				Assert.True(MDdata.Instance.ach06);
				GameObject.Find("pawn").SendMessage("takeReward", 20000);
				Assert.Equal("Golden Medal", s.Text("messageText"));
				Assert.Equal(100f, GameCenterBinding.achievements["6"]);
				Assert.False(MDdata.Instance.ach09);
			}
		}

		[Fact]
		public void TwoKillsWithinHalfASecondMakeACombo()
		{
			using (Session s = Playing())
			{
				// All three enemies die in type order within one frame, well inside the
				// half-second combo window.
				foreach (MDAIhandler enemy in enemies.OrderBy(e => e._enemyType)) enemy.SendMessage("takeDamage", 3);
				s.Run("wait 0.1");
				Assert.Equal("HIT: x3", s.Text("comboTXT"));
				// The expected 60 is written as 10 + 10*1 + 20*2, one term for each of the three
				// kills in that order.
				Assert.Equal(10 + 10 * 1 + 20 * 2, MDPlayer.Instance.score);
				s.Run("wait 1");
				Assert.Equal("HIT: x0", s.Text("comboTXT"));
			}
		}

		[Theory]
		[InlineData(eventType.EnemiesCount, "1/2")]
		[InlineData(eventType.ScoreCount, "1")]
		public void KillAndScoreGoalsSucceedOnTheKillThatReachesThem(eventType goal, string afterOne)
		{
			using (Session s = Arena())
			{
				events._eventType = goal;
				events.enemiesToKill = 2;
				events.scoresToGain = 20;
				s.Run("click confirmButton");
				enemies.First(e => e._enemyType == enemyType.Plant).SendMessage("takeDamage", 3);
				s.Run("wait 1");
				// With a goal of 2, one plant kill shows "1/2" in kill mode and no dialog yet.
				Assert.Equal(afterOne, s.Text("enemiesD"));
				Assert.Null(GameObject.Find("dialog"));
				enemies.First(e => e._enemyType == enemyType.Plant).SendMessage("takeDamage", 3);
				s.Run("wait 0.1");
				Assert.Equal("SucceSS", s.Text("dialogTitle"));
				// Two plants at 10 points each reach both goals at once: 2 kills and 20 points.
				Assert.Equal("Score: 20\nEnemies: 2\nDeaths: 0", s.Text("dialogText"));
				Assert.Null(GameObject.Find("confirmButton"));
			}
		}

		[Fact]
		public void LastDeathInAGoalEventFailsIt()
		{
			using (Session s = Arena())
			{
				events._eventType = eventType.EnemiesCount;
				s.Run("click confirmButton");
				// With no lives left, the next death is the last one and fails the event.
				MDPlayer.Instance.lifes = 0;
				Hurt(100);
				s.Run("wait 0.1");
				Assert.Equal("FaileD", s.Text("dialogTitle"));
				Assert.Equal("You are deaD!", s.Text("dialogText"));
				Assert.True(MDdata.Instance.pause);
			}
		}

		[Fact]
		public void TimedKillGoalFailsCountingDownAndRestarts()
		{
			using (Session s = Arena())
			{
				events._eventType = eventType.TimeEnemiesCount;
				events.enemiesToKill = 100;
				events.secondsToEnd = 60;
				s.Run("click confirmButton");
				// 60 seconds read "1:0" and count down to "0:58" two seconds later.
				Assert.Equal("1:0", s.Text("timer"));
				s.Run("wait 2");
				Assert.Equal("0:58", s.Text("timer"));
				s.Run("wait 60");
				Assert.Equal("FaileD", s.Text("dialogTitle"));
				Assert.Equal("Try again?", s.Text("dialogText"));
				s.Run("click restartButton", "wait 1");
				Assert.Equal("0/100", s.Text("enemiesD"));
				Assert.Equal(1, events.deaths); // the forced recall of a restart counts as a death
				// After the restart and one second, the timer reads "0:59".
				Assert.Equal("0:59", s.Text("timer"));
			}
		}

		[Fact]
		public void WavesFollowByKillsAndManyKillsWinAchievementsAndSkins()
		{
			using (Session s = Playing())
			{
				// Ten zombie kills bring the next wave out of spawner10 within half a second.
				for (int i = 0; i < 10; i++) events.reportEnemy(enemyType.Zombie);
				s.Run("wait 0.5");
				Assert.Contains(enemies, e => e.transform.parent.name == "spawner10");
				// A hundred plant kills unlock ach01, skin1 and ach05 but not ach03.
				for (int i = 0; i < 100; i++) events.reportEnemy(enemyType.Plant);
				Assert.True(MDdata.Instance.ach01 && MDdata.Instance.skin1 && MDdata.Instance.ach05);
				Assert.False(MDdata.Instance.ach03);
				Assert.Equal(100f, GameCenterBinding.achievements["0"]);
				Assert.Equal(100f, GameCenterBinding.achievements["4"]);
			}
		}

		[Fact]
		public void PauseStopsTheSceneAndGoingOnCountsDown()
		{
			using (Session s = Playing())
			{
				s.Run("press Fire1", "wait 2", "pause");
				Assert.Equal("PausE", s.Text("dialogTitle"));
				Assert.Equal("Game pauseD", s.Text("dialogText"));
				Vector3[] at = enemies.Select(e => e.transform.position).ToArray();
				Vector3[] shots = Object.FindObjectsOfType<MDbullet>().Select(b => b.transform.position).ToArray();
				Transform pawn = GameObject.Find("pawn").transform;
				Vector3 start = pawn.position;
				s.Run("axis Vertical 1", "wait 2", "axis Vertical 0");
				// While paused, enemies, bullets and the pawn stay put even with the forward axis
				// held, though the bullet's rigidbody is not asleep.
				Assert.Equal(at, enemies.Select(e => e.transform.position).ToArray());
				Assert.Equal(shots, Object.FindObjectsOfType<MDbullet>().Select(b => b.transform.position).ToArray());
				Assert.Equal(start, pawn.position);
				Assert.False(GameObject.Find("bullet(Clone)").GetComponent<Rigidbody>().IsSleeping());
				// Going on from the pause dialog counts down 3, 2, 1, then "GO!" and then an empty
				// text, after which play resumes.
				s.Run("click restartButton");
				Assert.Equal("3", s.Text("countToStartTXT"));
				s.Run("wait 1");
				Assert.Equal("2", s.Text("countToStartTXT"));
				s.Run("wait 2");
				Assert.Equal("GO!", s.Text("countToStartTXT"));
				s.Run("wait 1");
				Assert.Equal("", s.Text("countToStartTXT"));
				Assert.False(MDdata.Instance.pause);
				Assert.NotEqual(at, enemies.Select(e => e.transform.position).ToArray());
			}
		}

		[Fact]
		public void SoundsTakeFreeChannelsKeepingLockedOnesAndMusicCrossfades()
		{
			using (Session s = Playing("desktop", "sfxVolume", 40))
			{
				AudioClip loop = new AudioClip("loop");
				// The two true flags give the clip a channel that loops, plays and is locked, so
				// the nine further sounds use the other channels.
				MDsoundPlayer.Instance.playSound(loop, -1, null, true, true);
				for (int i = 0; i < 9; i++) MDsoundPlayer.Instance.playSound(new AudioClip("shot" + i), -1);
				audioChannel locked = MDsoundPlayer.Instance.channels.Single(c => c.source.clip == loop);
				Assert.True(locked.source.loop && locked.source.isPlaying);
				// Every channel plays at 0.4, the sfxVolume pref of 40 over 100.
				Assert.All(MDsoundPlayer.Instance.channels, c => Assert.Equal(0.4f, c.source.volume, 3));
				MDsoundPlayer.Instance.stopSound(loop);
				Assert.False(locked.locked || locked.source.isPlaying);
				// with every channel locked a further sound finds none and is dropped
				foreach (audioChannel c in MDsoundPlayer.Instance.channels) MDsoundPlayer.Instance.playSound(loop, -1, null, true, true);
				MDsoundPlayer.Instance.playSound(new AudioClip("late"), -1);
				Assert.All(MDsoundPlayer.Instance.channels, c => Assert.Equal(loop, c.source.clip));
				MDsoundPlayer.Instance.stopSound(loop);
				AudioSource a = GameObject.Find("musicA").audio, b = GameObject.Find("musicB").audio;
				// Over 10 seconds the music crossfades onto musicB with idleTheme0, and setPitch
				// lowers the pitch under 0.5.
				GALRARIX.MDpublicFunctions.changeMusic("idle", 0, 1);
				MDmusicPlayer.Instance.setPitch(0.2f);
				s.Run("wait 10");
				Assert.Equal("idleTheme0", b.clip.name);
				Assert.True(b.volume > 0.5f && a.volume < 0.2f);
				Assert.True(b.pitch < 0.5f);
			}
		}

		[Fact]
		public void SceneHelpersDoTheirSmallParts()
		{
			using (Session s = Playing("desktop", "sfxVolume", 40))
			{
				// The GUI camera draws one depth step above the main camera.
				Assert.Equal(Camera.main.depth + 1, GameObject.Find("GUIcamera").camera.depth);
				Assert.Equal(0.5f, GameObject.Find("tree").animation["idle"].speed);
				Assert.Equal(0.4f, GameObject.Find("walkSound").audio.volume, 3);
				GameObject power = (GameObject)Object.Instantiate(Find<MDenemySpawner>("spawner00").enemy.GetComponent<MDAIhandler>().drops[0], new Vector3(9, 0, 9), Quaternion.identity);
				Quaternion turn = power.transform.Find("spin").rotation;
				s.Run("wait 0.5");
				Assert.True(Quaternion.Angle(turn, power.transform.Find("spin").rotation) > 10);
			}
		}
	}
}
