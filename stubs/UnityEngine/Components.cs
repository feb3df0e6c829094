// Stand-in for Unity's built-in components: blank looks and sounds (no drawing, no audio), cameras, bodies and agents.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; colors = new Dictionary<string, Color>(source.colors); }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Color GetColor(string property) { Color c; return colors.TryGetValue(property, out c) ? c : Color.white; }
		public void SetColor(string property, Color c) { colors[property] = c; }
	}

	public class Renderer : Component
	{
		bool isEnabled = true;
		public Material sharedMaterial;
		bool ownMaterial;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		// like Unity, reading the material gives this renderer a copy of its own
		public Material material
		{
			get
			{
				if (!ownMaterial && sharedMaterial != null) { sharedMaterial = new Material(sharedMaterial); ownMaterial = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; ownMaterial = true; }
		}
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Only sets the flag, so no sound plays. isPlaying stays true until Stop, whereas Unity
		/// turns it false when a clip that doesn't loop ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AnimationClip : Object
	{
		public float length;
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public float time;
		public float length;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public AnimationClip[] clips = new AnimationClip[0];
		[NonSerialized] Dictionary<string, AnimationState> states;
		/// <summary>
		/// Stays true until Stop, unlike Unity, where it turns false once a clip that isn't looped
		/// ends.
		/// </summary>
		public bool isPlaying { get; private set; }
		// the clip playing now (the one last played or faded to)
		public string current { get; private set; }

		public void AddClip(AnimationClip clip, string name) { clips = clips.Append(new AnimationClip(name, clip.length)).ToArray(); states = null; }

		public AnimationState this[string name]
		{
			get
			{
				if (states == null) states = clips.ToDictionary(c => c.name, c => new AnimationState { name = c.name, length = c.length });
				AnimationState s;
				return states.TryGetValue(name, out s) ? s : null;
			}
		}

		public bool Play() { if (clip == null) return false; return Play(clip.name); }
		public bool Play(string name)
		{
			if (this[name] == null && (clip == null || clip.name != name)) return false;
			current = name;
			isPlaying = true;
			return true;
		}
		/// <summary>
		/// Switches at once and ignores fadeLength, whereas Unity blends over that many seconds.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public float emissionRate;
		public bool isPlaying { get; private set; }
		// particles emitted by Emit calls
		public int emitted { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// Only counts; no particles are made.
		/// </summary>
		public void Emit(int count) { emitted += count; }
	}

	public class Rigidbody : Component
	{
		[NonSerialized] Vector3 lastPosition;
		[NonSerialized] int still;
		/// <summary>
		/// Here a body sleeps after 50 frames without moving, whereas Unity judges sleep by the
		/// body's energy against a threshold.
		/// </summary>
		public bool IsSleeping() { return still >= 50; }
		public void WakeUp() { still = 0; }
		internal void Step()
		{
			if (transform.position == lastPosition) still++; else still = 0;
			lastPosition = transform.position;
		}
	}

	// walks its object straight towards the destination at its speed
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		[NonSerialized] Vector3 target;
		[NonSerialized] bool hasDestination;

		public Vector3 destination { get { return target; } set { target = value; hasDestination = true; } }
		internal void Step()
		{
			if (!running || !hasDestination) return;
			Vector3 d = destination - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = d.magnitude <= step ? target : transform.position + d.normalized * step;
		}
	}

	public class Camera : Behaviour
	{
		public float depth;
		public float fieldOfView = 60;
		public float farClipPlane = 1000;
		public int cullingMask = -1;

		public static Camera main
		{
			get { return allCameras.FirstOrDefault(c => c.tag == "MainCamera"); }
		}
		public static Camera[] allCameras
		{
			get { return Engine.components.OfType<Camera>().Where(c => c.running).ToArray(); }
		}

		float tan { get { return (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
		float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float z = Math.Abs(v.z) < 1e-6f ? 1e-6f : v.z;
			float x = v.x / (z * tan * aspect), y = v.y / (z * tan);
			return new Vector3((x + 1) * 0.5f * Screen.width, (y + 1) * 0.5f * Screen.height, v.z);
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			float x = (s.x / Screen.width * 2 - 1) * tan * aspect, y = (s.y / Screen.height * 2 - 1) * tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}
	}
}
