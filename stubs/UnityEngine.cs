// Stand-in for the Unity engine, the host, which is not rebuilt: only the types and members that the
// game's scripts use, and Engine.RunFrame, which does the engine's part of a frame (time, Awake,
// Start, Update, coroutines). What stands for a device or the platform prints what it was asked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<Component> all = new List<Component> ();
		internal static List<Component> fresh = new List<Component> ();
		internal static List<Coroutine> routines = new List<Coroutine> ();
		internal static int frame;

		/// <summary>
		/// Runs one frame of the given real seconds: Awake, then Start, on the components added since
		/// the last frame, Update on the enabled ones of active objects, then the coroutines.
		/// </summary>
		public static void RunFrame (float seconds) {
			frame++;
			Time.realtimeSinceStartup += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			// New components get Awake and Start only at the next RunFrame here. Unity instead
			// calls Awake inside AddComponent on an active object.
			Component[] added = fresh.ToArray ();
			fresh.Clear ();
			foreach (Component c in added)
				Call (c, "Awake", null);
			foreach (Component c in added)
				Call (c, "Start", null);
			foreach (Component c in all.ToArray ()) {
				Behaviour b = c as Behaviour;
				if (b && b.enabled && c.gameObject.activeSelf)
					Call (c, "Update", null);
			}
			foreach (Coroutine r in routines.ToArray ()) {
				if (!r.done && r.waitFor == null && r.stepped < frame && Time.time >= r.waitUntil)
					r.Step ();
			}
			for (int i = routines.Count - 1; i >= 0; i--) {
				if (routines[i].done)
					routines.RemoveAt (i);
			}
			Input.wasHeld = Input.mouseHeld;
		}

		internal static void Call (object target, string method, object arg) {
			for (Type t = target.GetType (); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m != null) {
					m.Invoke (target, m.GetParameters ().Length == 0 ? null : new object[] { arg });
					return;
				}
			}
		}
	}

	public sealed class Coroutine {
		IEnumerator routine;
		internal bool done;
		internal int stepped;
		internal float waitUntil;
		internal Coroutine waitFor, waiter;

		internal Coroutine (IEnumerator routine) {
			this.routine = routine;
			Step ();
			Engine.routines.Add (this);
		}

		internal void Step () {
			stepped = Engine.frame;
			if (!routine.MoveNext ()) {
				done = true;
				if (waiter != null)
					waiter.Step ();
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			waitUntil = wait == null ? 0 : Time.time + wait.seconds;
			waitFor = routine.Current as Coroutine;
			if (waitFor != null && waitFor.done)
				Step ();
			else if (waitFor != null)
				waitFor.waiter = this;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Destruction takes effect at once here, so GetComponent no longer finds the component in
		/// the same frame. Unity delays destruction until after the current Update loop.
		/// </summary>
		public static void Destroy (Object o) {
			o.destroyed = true;
			GameObject go = o as GameObject;
			if (go != null) {
				foreach (Component c in go.components)
					c.destroyed = true;
			} else {
				((Component)o).gameObject.components.Remove ((Component)o);
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		public bool activeSelf {
			get { return active; }
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			Engine.all.Add (c);
			Engine.fresh.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T)
					return (T)c;
			}
			return null;
		}

		/// <summary>
		/// Turning an inactive object active calls OnEnable on its components.
		/// </summary>
		public void SetActive (bool value) {
			bool enabling = value && !active;
			active = value;
			// Deactivating calls no OnDisable here, unlike Unity.
			if (enabling)
				SendMessage ("OnEnable");
		}

		/// <summary>
		/// Calls the method, private or public, on each component: how the host delivers triggers,
		/// collisions and animation events.
		/// </summary>
		public void SendMessage (string method, object value = null) {
			foreach (Component c in components.ToArray ())
				Engine.Call (c, method, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public static void print (object message) {
			Console.WriteLine (message);
		}

		public Coroutine StartCoroutine (IEnumerator routine) {
			return new Coroutine (routine);
		}

		public Coroutine StartCoroutine (string method) {
			return StartCoroutine ((IEnumerator)GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke (this, null));
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation = new Quaternion (0, 0, 0, 1);
		public Transform parent;

		/// <summary>
		/// Only the parent's position is added here. Unity also applies the parent's rotation and
		/// scale.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void LookAt (Vector3 target) {
			Vector3 d = target - position;
			double degrees = 180 / Math.PI;
			rotation = Quaternion.Euler ((float)(-Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)) * degrees), (float)(Math.Atan2 (d.x, d.z) * degrees), 0);
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class Animator : Behaviour {
	}

	public class Renderer : Component {
		public Material material = new Material ();
	}

	public class Material {
		Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4> ();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public Vector4 GetVector (string name) {
			Vector4 v;
			vectors.TryGetValue (name, out v);
			return v;
		}

		public void SetVector (string name, Vector4 value) {
			vectors[name] = value;
		}

		public Vector2 GetTextureOffset (string name) {
			Vector2 v;
			offsets.TryGetValue (name, out v);
			return v;
		}

		public void SetTextureOffset (string name, Vector2 value) {
			offsets[name] = value;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public bool loop;

		public void Stop () {
			Console.WriteLine ("AudioSource.Stop");
		}

		public void PlayOneShot (AudioClip clip, float volume) {
			Console.WriteLine ("AudioSource.PlayOneShot " + clip.name + " " + volume);
		}
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) {
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp (t, 0, 1);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Vector4 {
		public float x, y, z, w;

		public Vector4 (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>
		/// Degrees about z, then x, then y.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			double h = Math.PI / 360;
			double cx = Math.Cos (x * h), sx = Math.Sin (x * h), cy = Math.Cos (y * h), sy = Math.Sin (y * h), cz = Math.Cos (z * h), sz = Math.Sin (z * h);
			return new Quaternion ((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz), (float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
		}
	}

	public static class Mathf {
		public static float Abs (float f) {
			return Math.Abs (f);
		}

		public static float Clamp (float value, float min, float max) {
			return Math.Max (min, Math.Min (max, value));
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static float value {
			get { return (float)random.NextDouble (); }
		}

		public static float Range (float min, float max) {
			return min + value * (max - min);
		}
	}

	public static class Time {
		public static float time, deltaTime, realtimeSinceStartup, timeScale = 1;
	}

	/// <summary>
	/// The example or a test sets the mouse: its position and whether the left button is held.
	/// </summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		internal static bool wasHeld;

		public static bool GetMouseButton (int button) {
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown (int button) {
			return GetMouseButton (button) && !wasHeld;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		/// <summary>
		/// Values live only in this process's memory and only ints exist here. Unity keeps
		/// PlayerPrefs between runs.
		/// </summary>
		public static int GetInt (string key, int defaultValue = 0) {
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}
	}

	public struct Resolution {
		public int width, height;
	}

	public static class Screen {
		public static Resolution currentResolution = new Resolution { width = 1920, height = 1080 };

		public static void SetResolution (int width, int height, bool fullscreen) {
			Console.WriteLine ("Screen.SetResolution " + width + "x" + height + (fullscreen ? " full screen" : ""));
		}
	}

	public static class Application {
		public static int targetFrameRate = -1;
		public static int loadedLevel;

		public static void OpenURL (string url) {
			Console.WriteLine ("Application.OpenURL " + url);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}

namespace UnityEngine.Events {
	public class UnityEvent {
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>
		/// Takes the scene's objects and coroutines away, as a load does, and makes the scene the
		/// loaded level.
		/// </summary>
		public static void LoadScene (int sceneBuildIndex) {
			// The load is finished before this returns, whereas in Unity it completes in the next
			// frame. LoadSceneAsync here also loads at once and returns nothing instead of an
			// AsyncOperation.
			Console.WriteLine ("SceneManager.LoadScene " + sceneBuildIndex);
			foreach (Component c in Engine.all)
				Object.Destroy (c.gameObject);
			Engine.all.Clear ();
			Engine.fresh.Clear ();
			Engine.routines.Clear ();
			Application.loadedLevel = sceneBuildIndex;
		}

		public static void LoadSceneAsync (int sceneBuildIndex) {
			LoadScene (sceneBuildIndex);
		}
	}
}
