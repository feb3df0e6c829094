// Starts the game as the player does, on a settings file of its own, and keeps what it prints.
using System;
using System.IO;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	class Session : IDisposable
	{
		static readonly TextWriter console = Console.Out;
		public readonly StringWriter log = new StringWriter();
		public readonly string prefs;

		public Session(string platform = "desktop", string prefs = null)
		{
			this.prefs = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
			Console.SetOut(log);
			Game.output = log;
			Game.Start(platform, this.prefs);
		}

		public void Run(params string[] commands)
		{
			foreach (string command in commands) Game.Command(command);
		}

		// what the named text mesh shows
		public string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

		public void Dispose()
		{
			Game.Quit();
			Console.SetOut(console);
		}
	}
}
