// Small helpers the scene builders use to make objects with the components and inspector values the scripts look up.
using UnityEngine;

namespace Player
{
	/// <summary>
	/// Shared object-making helpers. Each returns what it made, so a call can be chained or
	/// assigned.
	/// </summary>
	static class Build
	{
		/// <summary>
		/// Parenting happens first and the local position, rotation and scale are reset afterwards.
		/// So x, y, z are relative to the parent, or world coordinates when there is no parent.
		/// </summary>
		public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = new Vector3(x, y, z);
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
			return go;
		}

		// puts an object tree on the layer only the GUI camera sees
		public const int guiLayer = 8;
		/// <summary>
		/// Recurses only through the children present at the call; children added later keep their
		/// own layer.
		/// </summary>
		public static GameObject OnGui(GameObject go)
		{
			go.layer = guiLayer;
			for (int i = 0; i < go.transform.childCount; i++) OnGui(go.transform.GetChild(i).gameObject);
			return go;
		}

		public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

		// an object with a box collider that taps and rays find
		public static GameObject Button(string name, Transform parent, float x, float y, float z, float size = 1)
		{
			// The box's depth is a fifth of its size: size 0.08 gives 0.08 x 0.08 x 0.016.
			GameObject go = Obj(name, parent, x, y, z);
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.size = new Vector3(size, size, size * 0.2f);
			return go;
		}

		public static TextMesh Text(string name, Transform parent, float x, float y, float z, string text = "")
		{
			// The text defaults to empty, and Game.Show skips text meshes whose text is empty.
			TextMesh tm = Obj(name, parent, x, y, z).AddComponent<TextMesh>();
			tm.text = text;
			return tm;
		}

		// a renderer with a blank material of its own
		public static Renderer Look(GameObject go, string material = "blank")
		{
			// Each call makes its own Material, so no two renderers built here share one.
			Renderer r = go.AddComponent<Renderer>();
			r.sharedMaterial = new Material(material);
			return r;
		}

		public static Animation Anim(GameObject go, params string[] clips)
		{
			Animation a = go.AddComponent<Animation>();
			foreach (string clip in clips) a.AddClip(new AnimationClip(clip, 1), clip);
			// The first clip listed becomes the default; with no clips, clip is left unset.
			if (clips.Length > 0) a.clip = a.clips[0];
			return a;
		}

		public static AudioSource Audio(GameObject go, string clip = null)
		{
			AudioSource a = go.AddComponent<AudioSource>();
			// With no clip name, the source is left without a clip.
			if (clip != null) a.clip = new AudioClip(clip);
			return a;
		}

		public static GUITexture Gui(GameObject go, float x, float y, float w, float h)
		{
			GUITexture g = go.AddComponent<GUITexture>();
			g.pixelInset = new Rect(x, y, w, h);
			return g;
		}

		public static Camera Cam(string name, float x, float y, float z, float depth, bool main)
		{
			GameObject go = Obj(name, null, x, y, z);
			// Only the main flag tags the camera MainCamera.
			if (main) go.tag = "MainCamera";
			Camera cam = go.AddComponent<Camera>();
			cam.depth = depth;
			return cam;
		}

		public static AudioClip[] Clips(string name, int count)
		{
			AudioClip[] clips = new AudioClip[count];
			// Names run from name0 to name(count-1); Clips("battleTheme", 9) gives battleTheme0 to
			// battleTheme8.
			for (int i = 0; i < count; i++) clips[i] = new AudioClip(name + i);
			return clips;
		}

		// the sound player with its channels, and the music player with its two players
		public static void Sound(int battleThemes)
		{
			MDsoundPlayer sound = Obj("soundPlayer").AddComponent<MDsoundPlayer>();
			// Eight channels, each a child object with its own AudioSource.
			sound.channels = new audioChannel[8];
			for (int i = 0; i < sound.channels.Length; i++)
				sound.channels[i] = new audioChannel { source = Audio(Obj("channel" + i, sound.transform)) };
			MDmusicPlayer music = Obj("musicPlayer").AddComponent<MDmusicPlayer>();
			music.primaryPlayer = Obj("musicA", music.transform);
			music.secondaryPlayer = Obj("musicB", music.transform);
			// Both music players start silent, at volume 0.
			Audio(music.primaryPlayer).volume = 0;
			Audio(music.secondaryPlayer).volume = 0;
			music.idleThemes = Clips("idleTheme", 1);
			music.battleThemes = Clips("battleTheme", battleThemes);
		}
	}
}
