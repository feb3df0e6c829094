// Starts the game as the player does, on a settings file of its own, and keeps what it prints.
using System;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	class Session : IDisposable
	{
		/// <summary>
		/// The real console is kept here so it can be restored when the session ends.
		/// </summary>
		static readonly TextWriter console = Console.Out;
		public readonly StringWriter log = new StringWriter();
		public readonly string prefs;

		// platform: its name, and a screen size after it if not the platform's own ("IPhonePlayer 1024x768");
		// seeds saved settings (key, value pairs) before the game starts
		public Session(string platform = "desktop", string prefs = null, params object[] saved)
		{
			// A fresh file per session keeps tests apart. Passing a path starts on that file's
			// saved settings instead.
			this.prefs = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
			PlayerPrefs.Open(this.prefs);
			// Values are read in pairs: an int is saved with SetInt, anything else is cast to
			// string. A trailing odd value is ignored.
			for (int i = 0; i + 1 < saved.Length; i += 2)
			{
				if (saved[i + 1] is int) PlayerPrefs.SetInt((string)saved[i], (int)saved[i + 1]);
				else PlayerPrefs.SetString((string)saved[i], (string)saved[i + 1]);
			}
			// Both Console output and the game's own output go to the log, so tests can search
			// what was printed.
			Console.SetOut(log);
			Game.output = log;
			string[] words = platform.Split(' ');
			Game.Start(words[0], this.prefs, words.Length > 1 ? words[1] : null);
		}

		public void Run(params string[] commands)
		{
			foreach (string command in commands) Game.Command(command);
		}

		// a named player reaches the main menu
		public static Session Menu(string platform = "desktop", params object[] saved)
		{
			// A saved name skips the first-run prompt. Pairs that come later are written after it.
			object[] named = new object[saved.Length + 2];
			named[0] = "playerName";
			named[1] = "Smaug";
			saved.CopyTo(named, 2);
			Session s = new Session(platform, null, named);
			// Five seconds carries the start through the loader, which reaches the menu at about
			// 4.7 seconds.
			s.Run("wait 5");
			return s;
		}

		// the first arena, at its event dialog
		public static Session Arena(string platform = "desktop", params object[] saved)
		{
			Session s = Menu(platform, saved);
			bool desktop = platform.StartsWith("desktop");
			s.Run(desktop ? "click arena1" : "touch arena1", "untouch", desktop ? "click playButton" : "touch playButton", "untouch", "wait 3");
			return s;
		}

		// the first arena, its event started
		public static Session Playing(string platform = "desktop", params object[] saved)
		{
			Session s = Arena(platform, saved);
			s.Run(platform == "desktop" ? "click confirmButton" : "touch confirmButton", "untouch");
			return s;
		}

		// the test level, the frame it has loaded
		public static Session Level(string platform = "desktop")
		{
			Session s = Menu(platform);
			if (platform == "desktop") s.Run("click level1", "click playButton");
			else s.Run("touch level1", "untouch", "touch playButton", "untouch");
			// This waits at most 500 frames and returns even if level1 has not loaded by then.
			for (int i = 0; i < 500 && Application.loadedLevelName != "level1"; i++) Engine.Frame();
			return s;
		}

		// the enemies in play, not those parked out of sight
		public static MDAIhandler[] enemies { get { return UnityEngine.Object.FindObjectsOfType<MDAIhandler>().Where(e => e.transform.position.y > -5).ToArray(); } }

		// damage as an enemy deals it, through the player's damage trigger
		public static void Hurt(int damage)
		{
			GameObject.Find("damageTrigger").SendMessage("takeDamage", new MDdamageSender { damage = damage });
		}

		public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

		// what the named text mesh shows
		public string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

		// no script may have failed along the way
		public void Dispose()
		{
			// The game is closed and the console restored before the assert, so a failing assert
			// still leaves them reset.
			Game.Quit();
			Console.SetOut(console);
			Assert.Equal(0, Engine.errors);
		}
	}
}
