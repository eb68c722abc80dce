// Not a Unity API: the small host loop that Unity's player runs, for the example and the tests.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class UnityHost {
	public const float Frame = 1 / 30f;

	public static IEnumerable<GameObject> Objects { get { return GameObject.all; } }

	public static void Reset () {
		GameObject.all.Clear ();
		MonoBehaviour.routines.Clear ();
		PlayerPrefs.ints.Clear ();
		Input.next.Clear ();
		Time.timeScale = 1;
		Application.loadedLevel = 0;
		Application.loadedLevelName = null;
	}

	public static void Press (KeyCode key) {
		Input.next.Add (key);
	}

	// Runs frames of 1/30 s for that long, one frame at the least.
	public static void Run (float seconds) {
		float t = 0;
		do {
			Time.deltaTime = Frame * Time.timeScale;
			Input.down = Input.next;
			Input.next = new HashSet<KeyCode> ();
			// A coroutine started in this frame first waits in the next one, as in Unity.
			MonoBehaviour.Routine[] due = MonoBehaviour.routines.ToArray ();
			foreach (MonoBehaviour b in Live ()) {
				if (!b.started) {
					b.started = true;
					b.Call ("Start");
				}
			}
			foreach (MonoBehaviour b in Live ()) {
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) b.Call ("Update");
			}
			// Coroutines stop with their object and wait on scaled time.
			foreach (MonoBehaviour.Routine r in due) {
				if (!r.owner.gameObject.activeInHierarchy) MonoBehaviour.routines.Remove (r);
				else if ((r.wait -= Time.deltaTime) <= 0) MonoBehaviour.Step (r);
			}
			Input.down.Clear ();
		} while ((t += Frame) < seconds);
	}

	static MonoBehaviour[] Live () {
		return GameObject.all.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<MonoBehaviour> ().Where (b => b.enabled).ToArray ();
	}

	// Sends OnTriggerEnter or OnTriggerExit with the other collider to the object's scripts.
	public static void Trigger (GameObject target, string message, Collider other) {
		if (target.activeInHierarchy) {
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour> ().ToArray ()) b.Call (message, other);
		}
	}
}
