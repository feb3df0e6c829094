// Stand-in for the Unity host: the scene list, the frame loop, coroutines and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class WaitForFixedUpdate : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		internal string level;
		internal int frames;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string name;
		IEnumerator routine;
		object waiting;
		long resumeFrame;
		bool stopped;

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
			owner.coroutines.Add(c);
			c.Step();
			return c;
		}

		internal void Stop() { stopped = true; owner.coroutines.Remove(this); }

		void Step()
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (stopped) return;
			if (!more) { Stop(); return; }
			waiting = routine.Current;
			WaitForSeconds wait = waiting as WaitForSeconds;
			// A wait counts frames of 0.02 s each, so 0.5 s gives 25 frames, and any wait takes at
			// least one frame.
			if (wait != null) resumeFrame = Time.frameCount + Math.Max(1, (long)Math.Ceiling(wait.seconds / Time.deltaTime - 0.001));
		}

		// resumes the coroutine if what it waits for has come
		internal void Resume(bool fixedStep)
		{
			// A coroutine on an inactive object pauses here and goes on when the object is
			// reactivated. Unity stops such coroutines when the object is deactivated.
			if (stopped || owner.destroyed || !owner.gameObject.active) return;
			if (fixedStep != (waiting is WaitForFixedUpdate)) return;
			if (waiting is WaitForSeconds && Time.frameCount < resumeFrame) return;
			AsyncOperation op = waiting as AsyncOperation;
			if (op != null && !op.isDone) return;
			Coroutine inner = waiting as Coroutine;
			if (inner != null && !inner.stopped) return;
			Step();
		}
	}

	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static bool building;
		internal static string levelToLoad;
		internal static AsyncOperation asyncLoad;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// how many errors the scripts have logged (exceptions and missing receivers)
		public static int errors;

		public static void Reset()
		{
			objects.Clear();
			components.Clear();
			toDestroy.Clear();
			scenes.Clear();
			touching.Clear();
			levelToLoad = null;
			asyncLoad = null;
			building = false;
			errors = 0;
			Time.frameCount = 0;
			Random.rng = new System.Random(0);
			Input.Reset();
			Application.loadedLevelName = string.Empty;
		}

		// takes a built object tree out of the scene, as a prefab asset that Instantiate copies
		public static void Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Component c in go.components) components.Remove(c);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// unloads every root object not kept, then builds the named scene
		public static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToList()) DestroyNow(go);
			Application.loadedLevelName = name;
			int first = objects.Count;
			building = true;
			try { build(); }
			finally { building = false; }
			Wake(objects.Skip(first).ToList());
		}

		internal static void Wake(IEnumerable<GameObject> created)
		{
			List<GameObject> list = created.ToList();
			foreach (GameObject go in list) foreach (Component c in go.components.ToArray()) if (go.active && !c.destroyed) c.Awake();
			foreach (GameObject go in list)
				foreach (Component c in go.components.ToArray())
					if (go.active && c.switchedOn && !c.destroyed) c.Enabled();
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return components.OfType<MonoBehaviour>().Where(m => m.running).ToList();
		}

		static void CallAll(string method)
		{
			foreach (MonoBehaviour mb in Running()) if (mb.running && mb.started) Messages.Call(mb, method);
		}

		// runs one frame of the game
		public static void Frame()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				List<MonoBehaviour> starting = Running().Where(m => !m.started).ToList();
				if (starting.Count == 0) break;
				foreach (MonoBehaviour mb in starting)
					if (mb.running && !mb.started) { mb.started = true; Messages.Call(mb, "Start"); }
			}

			// FixedUpdate runs exactly once per frame here, before Update. Unity runs it zero or
			// more times per frame to keep a fixed rate.
			CallAll("FixedUpdate");
			Physics.Step(touching);
			foreach (Component c in components.ToList())
			{
				if (c is NavMeshAgent) ((NavMeshAgent)c).Step();
				if (c is Rigidbody) ((Rigidbody)c).Step();
			}
			ResumeCoroutines(true);

			if (Input.GetMouseButtonDown(0)) Physics.MouseDown();
			CallAll("Update");
			ResumeCoroutines(false);
			CallAll("LateUpdate");
			// OnGUI is called once per frame here; Unity calls it once per GUI event, several
			// times a frame.
			CallAll("OnGUI");

			foreach (Object o in toDestroy.ToList())
			{
				if (o is GameObject) DestroyNow((GameObject)o);
				else if (o is Component) DestroyComponent((Component)o);
			}
			toDestroy.Clear();

			if (asyncLoad != null)
			{
				asyncLoad.frames++;
				// An async load here finishes after ten frames, with progress rising 0.1 a frame
				// up to 0.9, whatever the scene's size. Unity's timing depends on the real load.
				asyncLoad.progress = Math.Min(0.9f, asyncLoad.frames * 0.1f);
				if (asyncLoad.frames >= 10)
				{
					AsyncOperation op = asyncLoad;
					asyncLoad = null;
					LoadScene(op.level);
					op.progress = 1;
					op.isDone = true;
				}
			}
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				LoadScene(name);
			}

			Input.EndFrame();
			Time.frameCount++;
		}

		public static void Run(float seconds)
		{
			long frames = (long)Math.Round(seconds / Time.deltaTime);
			for (long i = 0; i < frames; i++) Frame();
		}

		static void ResumeCoroutines(bool fixedStep)
		{
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().Where(m => m.coroutines.Count > 0).ToList())
				foreach (Coroutine c in mb.coroutines.ToList()) c.Resume(fixedStep);
		}

		public static void Broadcast(string method, object value = null)
		{
			foreach (MonoBehaviour mb in Running()) Messages.Call(mb, method, value);
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
			go.transform.SetParentLocal(null);
			foreach (Component c in go.components.ToList()) DestroyComponent(c);
			go.destroyed = true;
			objects.Remove(go);
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.running) mb.Disabled();
				Messages.Call(mb, "OnDestroy");
				mb.StopAllCoroutines();
			}
			c.destroyed = true;
			components.Remove(c);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 0.02 every frame, whereas Unity measures each frame's real duration.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static int frameCount { get; internal set; }
	}
}
