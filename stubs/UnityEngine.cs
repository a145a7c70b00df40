// Stand-in for the Unity engine (UnityEngine, its 4.6 API): only the members that the game's
// scripts, the other stand-ins and start/ call. Engine runs the player loop: frames of 0.02 s,
// messages found by name, coroutines, a simple rigidbody and scene loads; start/ builds the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Func<string, bool> buildScene;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Action touch;
		public static bool quit;
		internal static string pendingLevel;
		static double time;
		static int frame;
		static List<Routine> routines = new List<Routine>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		class Routine { public MonoBehaviour owner; public IEnumerator it; public double at; public int frame; }

		static MonoBehaviour[] Behaviours() =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();

		static void Send(MonoBehaviour b, string message)
		{
			var key = (b.GetType(), message);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null && b && b.gameObject.activeInHierarchy)
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		// Awake, once, for every script on an active object that has not had it.
		public static void Wake()
		{
			foreach (var b in Behaviours().Where(b => !b.awoken))
			{
				b.awoken = true;
				Send(b, "Awake");
			}
		}

		public static void Load(string name)
		{
			foreach (var g in objects.ToArray())
				if (!g.kept) Object.Destroy(g);
			Application.loadedLevelName = name;
			if (!buildScene(name)) Console.WriteLine("no scene " + name);
			Wake();
		}

		public static void Frame()
		{
			frame++;
			time += Time.deltaTime;
			Wake();
			foreach (var b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			// FixedUpdate runs exactly once per frame here, while in Unity the number of
			// FixedUpdate calls per frame depends on the frame time.
			foreach (var b in Behaviours()) Send(b, "FixedUpdate");
			foreach (var body in objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null))
				body.Step();
			touch?.Invoke();
			touch = null;
			foreach (var b in Behaviours()) Send(b, "Update");
			foreach (var r in routines.ToArray())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.frame < frame && time >= r.at - 1e-6 && routines.Contains(r)) Step(r);
			}
			foreach (var b in Behaviours()) Send(b, "LateUpdate");
			GUI.drawn.Clear();
			// OnGUI runs once per frame here, while Unity may call it several times per frame,
			// once for each GUI event.
			foreach (var b in Behaviours()) Send(b, "OnGUI");
			keys.Clear();
			if (pendingLevel != null)
			{
				var name = pendingLevel;
				pendingLevel = null;
				Load(name);
			}
		}

		static void Step(Routine r)
		{
			if (!r.it.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.at = time + (r.it.Current is WaitForSeconds w ? w.seconds : 0);
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator it)
		{
			var r = new Routine { owner = owner, it = it };
			routines.Add(r);
			Step(r);
		}

		internal static void StopRoutine(IEnumerator it) => routines.RemoveAll(r => r.it == it);
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// Destruction takes effect at once here, while Unity delays it until after the current
		/// update loop.
		/// </summary>
		public static void Destroy(Object o)
		{
			o.destroyed = true;
			if (o is GameObject g)
			{
				g.components.ForEach(c => c.destroyed = true);
				Engine.objects.Remove(g);
			}
		}

		public static void DontDestroyOnLoad(Object o) => (o as GameObject ?? ((Component)o).gameObject).kept = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public GameObject gameObject => this;
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Camera camera => GetComponent<Camera>();

		public void SetActive(bool value)
		{
			active = value;
			if (value) Engine.Wake();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this, name = name };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.audio;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
		public void StopCoroutine(IEnumerator routine) => Engine.StopRoutine(routine);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// position is a world position and does not follow the parent, while in Unity children
		/// move with their parent.
		/// </summary>
		public Transform parent;

		public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);

		public void LookAt(Transform target)
		{
			var d = target.position - position;
			double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler(new Vector3((float)(-Math.Atan2(d.y, flat) * Mathf.Rad2Deg), (float)(Math.Atan2(d.x, d.z) * Mathf.Rad2Deg), 0));
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1, drag;
		public bool useGravity = true;
		public Vector3 velocity;
		Vector3 force;

		public void AddRelativeForce(float x, float y, float z) => force = force + transform.rotation * new Vector3(x, y, z);

		// One physics step: gravity, the forces added since the last step, drag, and a ground at y = 0.
		internal void Step()
		{
			float dt = Time.deltaTime;
			if (useGravity) velocity.y -= 9.81f * dt;
			velocity = (velocity + force * (dt / mass)) * Math.Max(0, 1 - drag * dt);
			force = Vector3.zero;
			var p = transform.position + velocity * dt;
			if (p.y < 0)
			{
				p.y = 0;
				velocity.y = 0;
			}
			transform.position = p;
		}
	}

	public class Camera : Component
	{
		// A pinhole camera with a 60° vertical field of view.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float f = Screen.height / 2f / (float)Math.Tan(30 * Mathf.Deg2Rad);
			return new Vector3(Screen.width / 2f + f * v.x / v.z, Screen.height / 2f + f * v.y / v.z, v.z);
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		public float pitch = 1;
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		/// <summary>
		/// This only prints the clip's name, while Unity creates a temporary object that plays the
		/// clip.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("play clip " + clip.name);
	}

	public class Animation : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class Animator : Component
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
	}

	public class Texture2D : Object { }
	public class Font : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		public static void OpenURL(string url) => Console.WriteLine("open URL " + url);

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	// Kept in a plain text file, a "key=value" line each.
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, string> data;

		public static string path { get => file; set { file = value; data = null; } }

		public static Dictionary<string, string> Data => data ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static bool HasKey(string key) => Data.ContainsKey(key);
		/// <summary>
		/// A missing key throws here, while Unity's GetString returns a default.
		/// </summary>
		public static string GetString(string key) => Data[key];

		public static void SetString(string key, string value)
		{
			Data[key] = value;
			File.WriteAllLines(file, Data.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Time
	{
		/// <summary>
		/// This is fixed at 0.02, while in Unity it is the measured duration of the last frame.
		/// </summary>
		public static float deltaTime => 0.02f;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720, sleepTimeout;
		public static ScreenOrientation orientation;
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		// A key is held for one frame, so it goes down in that frame.
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)Math.PI / 180, Rad2Deg = 180 / (float)Math.PI;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public static float Floor(float f) => (float)Math.Floor(f);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		public override string ToString() => FormattableString.Invariant($"({x:0.0}, {y:0.0}, {z:0.0})");
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		static Quaternion Turn(float degrees, float x, float y, float z)
		{
			float h = degrees * Mathf.Deg2Rad / 2, s = (float)Math.Sin(h);
			return new Quaternion(x * s, y * s, z * s, (float)Math.Cos(h));
		}

		// Unity's order: z, then x, then y.
		public static Quaternion Euler(Vector3 e) => Turn(e.y, 0, 1, 0) * Turn(e.x, 1, 0, 0) * Turn(e.z, 0, 0, 1);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			if (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			var q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public static implicit operator Color(Color32 c) => new Color { r = c.r / 255f, g = c.g / 255f, b = c.b / 255f, a = c.a / 255f };
	}

	public class GUISkin
	{
		public Font font;
	}

	// Records what is drawn in the frame; start/'s show prints it.
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static List<string> drawn = new List<string>();
		public static void Label(Rect position, string text) => drawn.Add(text);
		public static void DrawTexture(Rect position, Texture2D image) => drawn.Add("texture " + image.name);
	}
}
