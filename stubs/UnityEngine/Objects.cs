// Stand-in for UnityEngine's object model: objects, game objects, components, behaviours and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = Cloner.Clone(source, position, rotation);
			return original is GameObject ? (Object)clone : clone.GetComponent(original.GetType());
		}
		public static Object Instantiate(Object original)
		{
			Transform t = original is GameObject ? ((GameObject)original).transform : ((Component)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.objects.Where(g => g.active).SelectMany(g => g.components).OfType<T>().Where(c => !c.destroyed).ToArray();
		}

		public static void Destroy(Object o)
		{
			if (o == null) return;
			Engine.toDestroy.Add(o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			go.transform.root.gameObject.keepOnLoad = true;
		}
	}

	public class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool keepOnLoad;
		bool isActive = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		// Unity 3: an object's own active flag; SetActiveRecursively sets it on the whole tree
		public bool active
		{
			get { return isActive && !destroyed; }
			set
			{
				if (isActive == value) return;
				isActive = value;
				if (Engine.building) return;
				foreach (Component c in components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (value) { c.Awake(); if (c.switchedOn) c.Enabled(); }
					else
					{
						if (c.switchedOn) c.Disabled();
						if (mb != null) mb.StopAllCoroutines();
					}
				}
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			return Attach(c);
		}
		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			Engine.components.Add(c);
			if (!Engine.building && active)
			{
				c.Awake();
				if (c.switchedOn) c.Enabled();
			}
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}
		void Collect<T>(List<T> found) where T : Component
		{
			if (!active) return;
			foreach (Component c in components) if (c is T && !c.destroyed) found.Add((T)c);
			foreach (Transform child in transform.children) child.gameObject.Collect(found);
		}

		public static GameObject Find(string name)
		{
			// The name is compared whole, so a path with "/" through the hierarchy finds nothing
			// here, unlike Unity's GameObject.Find, which follows such paths.
			foreach (GameObject go in Engine.objects) if (go.active && go.name == name) return go;
			return null;
		}

		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Messages.Send(this, method, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver! (" + name + ")");
		}
		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }

		public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Broadcast(method, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + method + " has no receiver! (" + name + ")");
		}
		public void BroadcastMessage(string method, SendMessageOptions options) { BroadcastMessage(method, null, options); }
		bool Broadcast(string method, object value)
		{
			bool received = Messages.Send(this, method, value);
			foreach (Transform child in transform.children.ToArray()) received |= child.gameObject.Broadcast(method, value);
			return received;
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Component : Object
	{
		[NonSerialized] GameObject owner;
		[NonSerialized] internal bool awoken;

		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }
		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.SendMessage(method, value, options); }
		public void SendMessage(string method, SendMessageOptions options) { owner.SendMessage(method, null, options); }

		public Animation animation { get { return owner.animation; } }
		public AudioSource audio { get { return owner.audio; } }
		public Collider collider { get { return owner.collider; } }
		public Camera camera { get { return owner.camera; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }

		// a behaviour that is enabled; other components have no such switch
		internal virtual bool switchedOn { get { return false; } }
		internal virtual void Awake() { awoken = true; }
		internal virtual void Enabled() { }
		internal virtual void Disabled() { }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (Engine.building || !gameObject.active || destroyed) return;
				if (value) Enabled(); else Disabled();
			}
		}
		internal bool running { get { return isEnabled && !destroyed && gameObject.active; } }
		internal override bool switchedOn { get { return isEnabled; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;
		[NonSerialized] internal List<Coroutine> coroutines = new List<Coroutine>();

		internal override void Awake()
		{
			if (awoken) return;
			base.Awake();
			Messages.Call(this, "Awake");
		}
		internal override void Enabled() { Messages.Call(this, "OnEnable"); }
		internal override void Disabled() { Messages.Call(this, "OnDisable"); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutine.Start(this, routine, null); }
		public Coroutine StartCoroutine(string method, object value = null)
		{
			// A name with no matching method leaves m null and throws here, where Unity logs an
			// error that the coroutine couldn't be started.
			MethodInfo m = Messages.Find(GetType(), method);
			object[] args = m.GetParameters().Length == 1 ? new object[] { value } : new object[0];
			return Coroutine.Start(this, (IEnumerator)m.Invoke(this, args), method);
		}
		public void StopCoroutine(string method)
		{
			foreach (Coroutine c in coroutines.ToArray()) if (c.name == method) c.Stop();
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray()) c.Stop();
		}

		public static void print(object message) { Debug.Log(message); }
	}

	// Finds and calls the methods the engine and SendMessage call by name
	internal static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Find(Type type, string method)
		{
			MethodInfo m;
			if (cache.TryGetValue((type, method), out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == method && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
			cache[(type, method)] = m;
			return m;
		}

		// calls the method if the behaviour has it; an IEnumerator result runs as a coroutine
		internal static bool Call(MonoBehaviour mb, string method, object value = null)
		{
			MethodInfo m = Find(mb.GetType(), method);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[0];
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				if (value != null && !pt.IsInstanceOfType(value)) value = Convert.ChangeType(value, pt);
				else if (value == null && pt.IsValueType) value = Activator.CreateInstance(pt);
				args = new object[] { value };
			}
			try
			{
				object result = m.Invoke(mb, args);
				if (result is IEnumerator) mb.StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return true;
		}

		internal static bool Send(GameObject go, string method, object value)
		{
			if (!go.active) return false;
			bool received = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) received |= Call((MonoBehaviour)c, method, value);
			return received;
		}
	}

	// Copies a whole object tree, pointing references inside the tree at the copies
	internal static class Cloner
	{
		internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasBuilding = Engine.building;
			Engine.building = true;
			GameObject root = CopyTree(source, null, map);
			root.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			root.transform.position = position;
			root.transform.rotation = rotation;
			Engine.building = wasBuilding;
			if (!wasBuilding) Engine.Wake(map.Values.OfType<GameObject>());
			return root;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.layer = source.layer;
			go.active = source.active;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
				if (!(c is Transform) && !c.destroyed) map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType()));
			go.transform.SetParentLocal(parent);
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Any non-public field declared by a MonoBehaviour subclass is skipped, even
					// one marked SerializeField, unlike Unity's Instantiate, which copies such
					// fields.
					if (f.IsNotSerialized || (!f.IsPublic && from is MonoBehaviour && t != typeof(Behaviour))) continue;
					f.SetValue(to, Copy(f.GetValue(from), map));
				}
		}

		static object Copy(object value, Dictionary<Object, Object> map)
		{
			if (value == null) return null;
			Object o = value as Object;
			if (o != null) { Object mapped; return map.TryGetValue(o, out mapped) ? mapped : o; }
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Copy(array.GetValue(i), map), i);
				return copy;
			}
			Type type = value.GetType();
			if (type.IsClass && type != typeof(string) && type.IsSerializable)
			{
				object copy = Activator.CreateInstance(type);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
					f.SetValue(copy, Copy(f.GetValue(value), map));
				return copy;
			}
			return value;
		}
	}
}
