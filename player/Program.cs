// The start: plays the game in the console, reading the player's commands from standard input.
using System;

namespace Player
{
	static class Program
	{
		static void Main(string[] args)
		{
			string platform = "desktop", prefs = "playerprefs.txt", screen = null;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--platform") platform = args[i + 1];
				if (args[i] == "--prefs") prefs = args[i + 1];
				if (args[i] == "--screen") screen = args[i + 1];
			}
			Game.Start(platform, prefs, screen);
			string line;
			while ((line = Console.ReadLine()) != null && Game.Command(line)) { }
			Game.Quit();
		}
	}
}
