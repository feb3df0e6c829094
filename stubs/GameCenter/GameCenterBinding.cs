// Stand-in for the Game Center plugin (Apple's sign-in, leaderboard and peer service): keeps what is reported and prints it.
using System;
using System.Collections.Generic;

public enum GameCenterLeaderboardTimeScope { Today, Week, AllTime }

public static class GameCenterBinding
{
	static bool authenticated;
	// what was reported: leaderboard id and score, achievement id and percent
	public static readonly List<KeyValuePair<string, long>> scores = new List<KeyValuePair<string, long>>();
	public static readonly Dictionary<string, float> achievements = new Dictionary<string, float>();

	public static void Reset() { authenticated = false; scores.Clear(); achievements.Clear(); }

	/// <summary>
	/// Always true here, whatever the device.
	/// </summary>
	public static bool isGameCenterAvailable() { return true; }
	public static bool isPlayerAuthenticated() { return authenticated; }
	public static void authenticateLocalPlayer()
	{
		if (!authenticated) Console.WriteLine("Game Center: local player signed in");
		// Signs in at once, with no prompt and no network call.
		authenticated = true;
	}

	public static void reportScore(long score, string leaderboardId)
	{
		scores.Add(new KeyValuePair<string, long>(leaderboardId, score));
		Console.WriteLine("Game Center: score " + score + " reported to leaderboard " + leaderboardId);
	}

	public static void reportAchievement(string id, float percent)
	{
		achievements[id] = percent;
		Console.WriteLine("Game Center: achievement " + id + " at " + percent + "%");
	}

	public static void showAchievements()
	{
		Console.WriteLine("Game Center achievements: " + achievements.Count);
		foreach (KeyValuePair<string, float> a in achievements) Console.WriteLine("  " + a.Key + ": " + a.Value + "%");
	}

	public static void showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope scope)
	{
		Console.WriteLine("Game Center leaderboards (" + scope + "): " + scores.Count);
		foreach (KeyValuePair<string, long> s in scores) Console.WriteLine("  " + s.Key + ": " + s.Value);
	}
}

public static class GameCenterMultiplayerManager
{
	public static event Action<string> playerConnected;
	public static event Action<string> playerDisconnected;

	// a peer joins or leaves the match
	public static void peerConnected(string playerId) { if (playerConnected != null) playerConnected(playerId); }
	public static void peerDisconnected(string playerId) { if (playerDisconnected != null) playerDisconnected(playerId); }
}

public static class GameCenterMultiplayerBinding
{
	public static void sendRawMessageToAllPeers(string objectName, string method, byte[] data, bool reliable)
	{
		// Only prints the message; nothing reaches any peer.
		Console.WriteLine("Game Center: to all peers " + objectName + "." + method + "(" + BitConverter.ToString(data) + ")");
	}
}
