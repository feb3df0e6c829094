// The host's part: registers the scenes, loads the first one, and turns the player's commands into input and frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Player
{
	public static class Game
	{
		public static bool touch;
		public static TextWriter output = Console.Out;

		// screen: WIDTHxHEIGHT, or null for the platform's own size
		public static void Start(string platform, string prefs, string screen = null)
		{
			Engine.Reset();
			GameCenterBinding.Reset();
			PlayerPrefs.Open(prefs);
			touch = platform == "IPhonePlayer";
			Application.platform = touch ? RuntimePlatform.IPhonePlayer : RuntimePlatform.LinuxPlayer;
			Screen.width = touch ? 480 : 1024;
			Screen.height = touch ? 320 : 768;
			if (screen != null)
			{
				string[] size = screen.Split('x');
				Screen.width = int.Parse(size[0]);
				Screen.height = int.Parse(size[1]);
			}
			Engine.RegisterScene("intro", MenuScenes.Intro);
			Engine.RegisterScene("sceneLoader", MenuScenes.SceneLoader);
			Engine.RegisterScene("MainMenu", MenuScenes.MainMenu);
			for (int i = 1; i <= 6; i++) Engine.RegisterScene("arena" + i, ArenaScenes.Arena);
			Engine.RegisterScene("level1", LevelScenes.Level1);
			Engine.LoadScene("intro");
		}

		public static void Quit() { Engine.Broadcast("OnApplicationQuit"); }

		// after each input the game runs on for half a second, as a person would take
		static void Settle(int framesRun)
		{
			for (int i = framesRun; i < 25; i++) Engine.Frame();
		}

		static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		// runs one command; false once the player quits
		public static bool Command(string line)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return true;
			string rest = line.Trim().Substring(words[0].Length).Trim();
			switch (words[0])
			{
				case "quit":
					return false;
				case "wait":
					Engine.Run(Number(rest));
					break;
				case "show":
					foreach (string text in Show()) output.WriteLine(text);
					break;
				case "click":
					Vector3 point;
					if (!Locate(rest, out point)) break;
					// the mouse button is Fire1: one held down is let go first
					if (Input.GetButton("Fire1"))
					{
						Input.SetButton("Fire1", false);
						Engine.Frame();
					}
					Input.mousePosition = point;
					Input.SetButton("Fire1", true);
					Engine.Frame();
					Input.SetButton("Fire1", false);
					Engine.Frame();
					Settle(2);
					break;
				case "mouse":
					Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
					Settle(0);
					break;
				case "press":
				case "release":
					Input.SetButton(rest, words[0] == "press");
					Settle(0);
					break;
				case "axis":
					int last = rest.LastIndexOf(' ');
					Input.SetAxis(rest.Substring(0, last), Number(rest.Substring(last + 1)));
					Settle(0);
					break;
				case "touch":
					Vector3 at = Vector3.zero;
					if (words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out at.x)) at.y = Number(words[2]);
					else if (!Locate(rest, out at)) break;
					Input.SetTouch(at);
					Settle(0);
					break;
				case "untouch":
					Input.EndTouch();
					Settle(0);
					break;
				case "type":
					Input.Type(rest.Replace("\\b", "\b"));
					Settle(0);
					break;
				case "peer":
					// another device joins or leaves the Game Center match
					if (words[1] == "join") GameCenterMultiplayerManager.peerConnected(words[2]);
					else GameCenterMultiplayerManager.peerDisconnected(words[2]);
					Settle(0);
					break;
				case "pause":
					Engine.Broadcast("OnApplicationPause", true);
					Settle(0);
					break;
				default:
					output.WriteLine("unknown command: " + words[0]);
					break;
			}
			return true;
		}

		// what the screen shows: every active text mesh that holds text
		public static List<string> Show()
		{
			return UnityEngine.Object.FindObjectsOfType<TextMesh>().Where(t => t.text != string.Empty)
				.Select(t => t.name + ": " + t.text.Replace("\n", " / ")).ToList();
		}

		// the screen point over the named object, in a camera whose ray there reaches it first
		static bool Locate(string name, out Vector3 point)
		{
			point = Vector3.zero;
			GameObject target = GameObject.Find(name);
			if (target == null)
			{
				output.WriteLine(name + " is not there");
				return false;
			}
			Bounds b = target.collider != null ? target.collider.bounds : new Bounds { min = target.transform.position, max = target.transform.position };
			bool found = false;
			foreach (Camera cam in Camera.allCameras.Where(c => (c.cullingMask & (1 << target.layer)) != 0))
				for (int i = 0; i < 27; i++)
				{
					Vector3 p = b.center + Vector3.Scale(b.size * 0.4f, new Vector3(i % 3 - 1, i / 3 % 3 - 1, i / 9 - 1));
					Vector3 s = cam.WorldToScreenPoint(p);
					if (s.z <= 0 || s.x < 0 || s.y < 0 || s.x >= Screen.width || s.y >= Screen.height) continue;
					RaycastHit hit;
					if (Physics.Raycast(cam.ScreenPointToRay(s), out hit) && hit.collider.gameObject == target)
					{
						point = s;
						return true;
					}
					if (!found) { point = s; found = true; }
				}
			if (!found) output.WriteLine(name + " is not on the screen");
			return found;
		}
	}
}
