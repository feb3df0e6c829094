// Stand-in for Unity's host services: input, screen, platform, scene loading calls, saved settings, log and GUI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// the player sets this state from its commands; the frame loop clears what lasts one frame
	public static class Input
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static List<Touch> touchList = new List<Touch>();
		internal static string typed = string.Empty;
		public static Vector3 mousePosition;

		internal static void Reset()
		{
			axes.Clear(); held.Clear(); down.Clear(); up.Clear(); touchList.Clear();
			typed = string.Empty;
			mousePosition = Vector3.zero;
		}

		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void SetButton(string name, bool pressed)
		{
			if (pressed && held.Add(name)) down.Add(name);
			if (!pressed && held.Remove(name)) up.Add(name);
		}
		public static void Type(string text) { typed += text; }

		// one finger: it begins, moves while down, or ends; as on Unity's touch devices, it also stands for the mouse
		public static void SetTouch(Vector2 position)
		{
			mousePosition = position;
			// A new touch always gets fingerId 0, the default, and only this one finger is ever
			// tracked. Unity reports every finger on the screen.
			if (touchList.Count == 0) touchList.Add(new Touch { position = position, phase = TouchPhase.Began });
			else
			{
				Touch t = touchList[0];
				t.position = position;
				t.phase = TouchPhase.Moved;
				touchList[0] = t;
			}
		}
		public static void EndTouch()
		{
			if (touchList.Count == 0) return;
			Touch t = touchList[0];
			t.phase = TouchPhase.Ended;
			touchList[0] = t;
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			for (int i = touchList.Count - 1; i >= 0; i--)
			{
				Touch t = touchList[i];
				if (t.phase == TouchPhase.Ended) { touchList.RemoveAt(i); continue; }
				t.phase = TouchPhase.Stationary;
				touchList[i] = t;
			}
		}

		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		public static bool GetButton(string name) { return held.Contains(name); }
		public static bool GetButtonDown(string name) { return down.Contains(name); }
		public static bool GetButtonUp(string name) { return up.Contains(name); }
		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && (down.Contains("Fire1") || touchList.Count > 0 && touchList[0].phase == TouchPhase.Began);
		}
		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
	}

	public enum RuntimePlatform { IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.asyncLoad = new AsyncOperation { level = name };
			return Engine.asyncLoad;
		}
		/// <summary>
		/// Only prints the address; no browser opens.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// These stay 1024 by 768 unless code assigns them. In Unity they are read-only and follow
		/// the window.
		/// </summary>
		public static int width = 1024;
		public static int height = 768;
		public static bool lockCursor;
	}

	public enum iPhoneGeneration { Unknown, iPhone3GS, iPhone4, iPodTouch4Gen, iPad1Gen }
	public static class iPhoneSettings
	{
		public static iPhoneGeneration generation = iPhoneGeneration.Unknown;
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }
	public static class QualitySettings
	{
		public static QualityLevel currentLevel = QualityLevel.Good;
	}

	public static class Resources
	{
		// assets here are plain objects: what nothing holds any more is collected
		public static void UnloadUnusedAssets() { GC.Collect(); }
	}

	// settings kept in a plain file of lines: key, tab, I or S, tab, value
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, string> values = new Dictionary<string, string>();

		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					string[] parts = line.Split('\t');
					if (parts.Length == 3) values[parts[0]] = parts[1] + parts[2];
				}
		}

		static void Save()
		{
			if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value[0] + "\t" + p.Value.Substring(1)));
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { string v; return values.TryGetValue(key, out v) && v[0] == 'I' ? int.Parse(v.Substring(1)) : 0; }
		public static string GetString(string key) { string v; return values.TryGetValue(key, out v) && v[0] == 'S' ? v.Substring(1) : string.Empty; }
		/// <summary>
		/// Each set writes the whole file at once. Unity keeps changes in memory and writes them on
		/// quit or on PlayerPrefs.Save.
		/// </summary>
		public static void SetInt(string key, int value) { values[key] = "I" + value; Save(); }
		/// <summary>
		/// Tabs and line breaks in the value become spaces here, whereas Unity stores strings as
		/// given.
		/// </summary>
		public static void SetString(string key, string value) { values[key] = "S" + value.Replace('\t', ' ').Replace('\n', ' '); Save(); }
		public static void DeleteAll() { values.Clear(); Save(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Engine.errors++; Console.Error.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Engine.errors++; Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
	}

	public class GUISkin : Object { }

	public static class GUI
	{
		public static GUISkin skin;
		// takes the characters typed since the last call; a backspace removes one
		public static string TextField(Rect position, string text, int maxLength)
		{
			foreach (char c in Input.typed)
			{
				if (c == '\b') { if (text.Length > 0) text = text.Substring(0, text.Length - 1); }
				else if (text.Length < maxLength) text += c;
			}
			Input.typed = string.Empty;
			return text;
		}
	}
}
