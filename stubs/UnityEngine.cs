// Stands in for the Unity engine: only the members the scripts call, each doing its plain work.
// There is no rendering, physics, sound or scene loading; UnityHost runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Marks the object, and for a GameObject all its components, as destroyed at once, so they
		/// test as null straight away; Unity instead defers destruction to the end of the frame and
		/// sends OnDestroy, which this stub never calls.
		/// </summary>
		public static void Destroy (Object obj) {
			if (!obj) return;
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (go != null) {
				GameObject.all.Remove (go);
				foreach (Component c in go.components) c.destroyed = true;
			}
		}

		// As in Unity, a destroyed object counts as null.
		public static implicit operator bool (Object obj) {
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Gives the bare name, whereas Unity also appends the object's type in parentheses.
		/// </summary>
		public override string ToString () {
			return name;
		}
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			all.Add (this);
			transform = AddComponent<Transform> ();
		}

		public Transform transform { get; private set; }
		public bool activeInHierarchy { get { return active && !destroyed; } }

		// Awake runs when an object is first activated.
		public void SetActive (bool value) {
			// Only the flag changes and only Awake is ever sent; Unity also sends OnEnable and
			// OnDisable on activation changes, which this stub never calls.
			active = value;
			if (value) foreach (Component c in components.ToArray ()) Wake (c);
		}

		static void Wake (Component c) {
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !b.awoken) {
				b.awoken = true;
				b.Call ("Awake");
			}
		}

		public Component GetComponent (Type type) {
			return components.Find (type.IsInstanceOfType);
		}

		public T GetComponent<T> () where T : class {
			return GetComponent (typeof (T)) as T;
		}

		// Awake runs when a component is added to an active object.
		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			if (activeInHierarchy) Wake (c);
			return c;
		}

		public static GameObject Find (string name) {
			return all.Find (o => o.activeInHierarchy && o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal static List<Routine> routines = new List<Routine> ();

		internal class Routine {
			internal MonoBehaviour owner;
			internal IEnumerator steps;
			internal float wait;
		}

		// Runs to its first yield now; UnityHost resumes it on scaled time.
		public void StartCoroutine (IEnumerator routine) {
			Step (new Routine { owner = this, steps = routine });
		}

		public void StartCoroutine (string methodName) {
			StartCoroutine ((IEnumerator) Call (methodName));
		}

		public void Invoke (string methodName, float time) {
			StartCoroutine (Later (methodName, time));
		}

		IEnumerator Later (string methodName, float time) {
			yield return new WaitForSeconds (time);
			Call (methodName);
		}

		internal static void Step (Routine r) {
			routines.Remove (r);
			if (r.steps.MoveNext ()) {
				WaitForSeconds w = r.steps.Current as WaitForSeconds;
				r.wait = w == null ? 0 : w.seconds;
				routines.Add (r);
			}
		}

		internal object Call (string method, params object[] args) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke (this, args);
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		Vector3 right = new Vector3 (1, 0, 0), up = new Vector3 (0, 1, 0);
		public Vector3 forward { get; private set; } = new Vector3 (0, 0, 1);

		public void LookAt (Vector3 target) {
			Vector3 f = target - position;
			Vector3 r = Vector3.Cross (new Vector3 (0, 1, 0), f);
			if (r.magnitude == 0) return;
			forward = f * (1 / f.magnitude);
			right = r * (1 / r.magnitude);
			up = Vector3.Cross (forward, right);
		}

		// Moves in the object's own space.
		public void Translate (Vector3 v) {
			position = position + right * v.x + up * v.y + forward * v.z;
		}

		// Turns about the object's own axes, z first, then x, then y.
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			Turn (forward, zAngle);
			Turn (right, xAngle);
			Turn (up, yAngle);
		}

		void Turn (Vector3 axis, float degrees) {
			double a = degrees * Math.PI / 180;
			float c = (float) Math.Cos (a), s = (float) Math.Sin (a);
			right = Turn (right, axis, c, s);
			up = Turn (up, axis, c, s);
			forward = Turn (forward, axis, c, s);
		}

		static Vector3 Turn (Vector3 v, Vector3 k, float c, float s) {
			return v * c + Vector3.Cross (k, v) * s + k * (Vector3.Dot (k, v) * (1 - c));
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float) Math.Sqrt (Dot (this, this)); } }

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static float Dot (Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return a + b * -1;
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}

		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color green { get { return new Color (0, 1, 0); } }
		public static Color blue { get { return new Color (0, 0, 1); } }
		public static Color yellow { get { return new Color (1, 0.92f, 0.016f); } }
	}

	public static class Time {
		public static float timeScale = 1;
		// Set by UnityHost each frame: the frame's time times timeScale.
		public static float deltaTime;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			ints.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}
	}

	// There are no scenes: a load records the level asked for.
	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;

		public static void LoadLevel (int index) {
			loadedLevel = index;
			loadedLevelName = null;
			Debug.Log ("LoadLevel " + index);
		}

		public static void LoadLevel (string name) {
			// Leaves loadedLevel at its old value, so SceneManager.GetActiveScene().buildIndex
			// still reports the previous level; in Unity, loading by name makes that scene active
			// with its own build index.
			loadedLevelName = name;
			Debug.Log ("LoadLevel " + name);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public enum KeyCode { Escape = 27 }

	public static class Input {
		internal static HashSet<KeyCode> next = new HashSet<KeyCode> (), down = new HashSet<KeyCode> ();

		// True only in the frame the key was pressed.
		public static bool GetKeyDown (KeyCode key) {
			return down.Contains (key);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AsyncOperation {
	}

	public class HideInInspector : Attribute {
	}

	public class Collider : Component {
	}

	public class Animator : Behaviour {
	}

	public class Animation : Behaviour {
		public string playing;

		public void CrossFade (string animation) {
			playing = animation;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool mute;

		// There is no sound to play.
		public void Play () {
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public Color color;
	}

	public class Button : Behaviour {
	}

	public class Slider : Behaviour {
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public int buildIndex;
	}

	public static class SceneManager {
		public static Scene GetActiveScene () {
			return new Scene { buildIndex = Application.loadedLevel };
		}
	}
}
