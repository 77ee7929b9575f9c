// Stand-in for the Unity engine, which can't run here: only the members the game's scripts and the host use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object { public string name; }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUISkin : Object { }
	public class AudioClip : Object { }
	public class AnimationClip : Object { }
	public class GUIStyle { public string name; }
	public struct Quaternion { public static Quaternion identity; }
	public struct Color { public float r, g, b, a; public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; } }
	public struct Rect { public float x, y, width, height; public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; } }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero;
		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		/// <summary>
		/// A zero vector gives NaN here; Unity returns the zero vector.
		/// </summary>
		public Vector3 normalized { get { return this * (1 / magnitude); } }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
	}

	public struct Matrix4x4
	{
		internal Vector3 translation, scale;
		/// <summary>
		/// Rotation is dropped; only translation and scale reach GUI drawing.
		/// </summary>
		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { translation = pos, scale = s }; }
	}

	public class GameObject : Object
	{
		List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		public GameObject (string name) { this.name = name; transform = AddComponent<Transform>(); }
		/// <summary>
		/// Only sets the flag; Unity also sends OnEnable or OnDisable.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }
		/// <summary>
		/// Awake is not called here; Unity calls it as soon as a component is added to an active
		/// object.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() { T c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
		// How the host sends Awake, Start, Update and the rest: to each component that has the method.
		public void SendMessage (string methodName)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A method no component has is skipped silently; Unity's SendMessage logs an error
				// by default.
				if (m != null) m.Invoke(c, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}
	public class MonoBehaviour : Component { }
	/// <summary>
	/// forward and up are fixed fields, not derived from a rotation as in Unity.
	/// </summary>
	public class Transform : Component { public Vector3 position, forward = new Vector3(0, 0, 1), up = new Vector3(0, 1, 0); }
	public class Rigidbody : Component { public Vector3 velocity; }
	public class Material { public Color color = new Color(1, 1, 1, 1); }
	public class Renderer : Component { public Material material = new Material(); }
	/// <summary>
	/// Only records the clip name; fadeLength is ignored and nothing blends.
	/// </summary>
	public class Animation : Component { public string playing; public void CrossFade (string animation, float fadeLength) { playing = animation; } }

	public class AudioSource : Component
	{
		public static int clipsPlayed;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Pause () { isPlaying = false; }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { clipsPlayed++; }
	}
	public static class AudioListener { public static float volume = 1; }

	// A sphere around its position, as the rays of Physics see it.
	public class Collider : Component
	{
		public float radius = 0.5f;
		/// <summary>
		/// Every collider ever made joins this static list, including those of earlier Scene
		/// objects.
		/// </summary>
		public Collider () { Physics.colliders.Add(this); }
	}
	public struct RaycastHit { public Collider collider; }

	public static class Physics
	{
		internal static List<Collider> colliders = new List<Collider>();
		public static RaycastHit[] RaycastAll (Vector3 origin, Vector3 direction, float maxDistance)
		{
			Vector3 d = direction.normalized;
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in colliders)
			{
				Vector3 toCentre = c.transform.position - origin;
				float along = Vector3.Dot(toCentre, d), r2 = c.radius * c.radius, off2 = Vector3.Dot(toCentre, toCentre) - along * along;
				// A ray that starts inside a collider does not hit it, as in the engine.
				if (toCentre.magnitude < c.radius || off2 > r2) continue;
				float entry = along - (float)Math.Sqrt(r2 - off2);
				if (entry >= 0 && entry <= maxDistance) hits.Add(new RaycastHit { collider = c });
			}
			return hits.ToArray();
		}
		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance) { return RaycastAll(origin, direction, maxDistance).Length > 0; }
	}

	// Draws nothing: the host reads what was drawn from drawn, and sets click to the point clicked this frame.
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
		public static int depth;
		public static Vector3? click;
		public static List<string> drawn = new List<string>();
		static bool Draw (string kind, string name, Rect r)
		{
			Vector3 s = matrix.scale, t = matrix.translation;
			float x = r.x * s.x + t.x, y = r.y * s.y + t.y, w = r.width * s.x, h = r.height * s.y;
			drawn.Add(kind + " " + name + " " + x + "," + y + " " + w + "x" + h);
			// True whenever the frame's click lies in the scaled rect; Unity's Button fires on
			// mouse release.
			return click != null && click.Value.x >= x && click.Value.x < x + w && click.Value.y >= y && click.Value.y < y + h;
		}
		public static bool Button (Rect position, string text, GUIStyle style) { return Draw("button", style?.name, position); }
		public static void Label (Rect position, string text, GUIStyle style) { Draw("label", text, position); }
		public static void DrawTexture (Rect position, Texture image) { Draw("texture", image?.name, position); }
	}

	// Kept in PlayerPrefs.txt in the working folder, read at first use and written on each change.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1])) : new Dictionary<string, int>();
		static void Save () { File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value)); }
		public static bool HasKey (string key) { return prefs.ContainsKey(key); }
		public static int GetInt (string key) { int value; prefs.TryGetValue(key, out value); return value; }
		public static void SetInt (string key, int value) { prefs[key] = value; Save(); }
		public static void DeleteAll () { prefs.Clear(); Save(); }
	}

	public static class Application
	{
		public static int targetFrameRate, levelCount, loadedLevel;
		/// <summary>
		/// Only records the index; Unity would replace the scene.
		/// </summary>
		public static void LoadLevel (int index) { loadedLevel = index; }
	}
	public static class Screen { public static int width = 1024, height = 768; }
	public static class Time { public static float timeScale = 1; }
	public static class Input { public static Vector3 acceleration; }
	public static class Mathf { public static float Abs (float f) { return Math.Abs(f); } }
}
