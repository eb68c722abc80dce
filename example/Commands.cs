/*
 * Reads command lines, splits each on spaces and switches on the first word to drive the built
 * level. Commands work through reflection on members, PlayerPrefs, queued keys, frame runs, moves,
 * destroys, trigger messages and a printout of the objects. The shared started flag, which
 * Levels.Build clears, makes the first command other than pref run one frame before it acts. A
 * failing line prints its reason and the following lines still run.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Follows the example's commands, one a line, doing the host's part and the player's taps.
/// </summary>
public static class Commands {

	/// <summary>
	/// Set by the first command that is not pref; each new build clears it so that build gets its
	/// own first frame.
	/// </summary>
	internal static bool started;

	public static void Run (TextReader input) {
		string line;
		while ((line = input.ReadLine ()) != null) {
			Do (line);
		}
	}

	public static void Do (string line) {
		// RemoveEmptyEntries keeps doubled spaces from making empty words, so a blank line returns
		// here.
		string[] w = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try {
			// Preferences are the main menu's, stored before the level's first frame.
			if (!started && w[0] != "pref") {
				started = true;
				// Run's loop is do-while, so 0 seconds still runs one frame.
				UnityHost.Run (0);
			}
			// For "set Score.score 250", rest is "Score.score 250" and value is "250"; with only
			// two words value is null.
			Follow (w, string.Join (" ", w.Skip (1)), w.Length > 2 ? string.Join (" ", w.Skip (2)) : null);
		} catch (Exception e) {
			// Reflection's Invoke wraps what the called method throws, so the inner message is the
			// useful one.
			Console.WriteLine ("can't do \"" + line + "\": " + (e.InnerException ?? e).Message);
		}
	}

	static void Follow (string[] w, string rest, string value) {
		switch (w[0]) {
		case "call":
			MethodInfo m = TypeNamed (w[1].Split ('.')[0]).GetMethod (w[1].Split ('.')[1]);
			if (m == null) throw new MissingMethodException (w[1]);
			// With a value, it is converted to the method's first parameter type and passed as the
			// only argument.
			object[] args = value == null ? new object[0] : new[] { To (value, m.GetParameters ()[0].ParameterType) };
			m.Invoke (Target (m.DeclaringType, true), args);
			break;
		case "set":
		case "get":
			Access (w[1], w[0] == "set" ? value ?? "" : null);
			break;
		case "pref":
			if (value != null) PlayerPrefs.SetInt (w[1], int.Parse (value));
			else Console.WriteLine (w[1] + " = " + PlayerPrefs.GetInt (w[1]));
			break;
		case "key":
			// The word must be a KeyCode name such as Escape; it is seen down in the next frame.
			UnityHost.Press ((KeyCode) Enum.Parse (typeof (KeyCode), w[1]));
			break;
		case "wait":
			UnityHost.Run (Num (w[1]));
			break;
		case "move":
			// The last three words are x, y and z, and the words between make the name: in "move
			// FPS Player 0 0 4", the length 6 minus 4 gives the two name words.
			Named (string.Join (" ", w, 1, w.Length - 4)).transform.position = new Vector3 (Num (w[w.Length - 3]), Num (w[w.Length - 2]), Num (w[w.Length - 1]));
			break;
		case "destroy":
			UnityEngine.Object.Destroy (Named (rest));
			break;
		case "enter":
		case "exit":
			// The other collider is always the one on "FPS Player", which must be active.
			UnityHost.Trigger (Named (rest), w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Named ("FPS Player").GetComponent<Collider> ());
			break;
		case "show":
			Console.WriteLine ("time scale " + Time.timeScale + ", level " + (Application.loadedLevelName ?? Application.loadedLevel.ToString ()));
			foreach (GameObject o in UnityHost.Objects) {
				Text t = o.GetComponent<Text> ();
				if (o.activeInHierarchy || t != null) Console.WriteLine (o.name + (o.activeInHierarchy ? "" : " (hidden)") + (t != null ? ": " + t.text : ""));
			}
			break;
		default:
			throw new ArgumentException ("commands are call, set, get, pref, key, wait, move, destroy, enter, exit and show");
		}
	}

	// A static field, or a field or property of the type's object in the level.
	static void Access (string path, string value) {
		Type type = TypeNamed (path.Split ('.')[0]);
		string name = path.Split ('.')[1];
		FieldInfo f = type.GetField (name);
		PropertyInfo p = type.GetProperty (name);
		if (f == null && p == null) throw new MissingMemberException (type.Name, name);
		// Instance members are read on the first object with that component, active or not.
		object target = (f != null ? f.IsStatic : p.GetGetMethod ().IsStatic) ? null : Target (type, false);
		if (value == null) {
			Console.WriteLine (path + " = " + (f != null ? f.GetValue (target) : p.GetValue (target)));
		} else if (f != null) {
			f.SetValue (target, To (value, f.FieldType));
		} else {
			p.SetValue (target, To (value, p.PropertyType));
		}
	}

	static Type TypeNamed (string name) {
		// The first type whose simple name matches wins: game scripts are searched before
		// UnityEngine.
		Type type = typeof (Gamemanagernew).Assembly.GetTypes ().Concat (typeof (GameObject).Assembly.GetTypes ()).FirstOrDefault (t => t.Name == name);
		if (type == null) throw new ArgumentException ("no script or type " + name);
		return type;
	}

	static Component Target (Type type, bool active) {
		foreach (GameObject o in UnityHost.Objects) {
			Component c = o.GetComponent (type);
			if (c != null && (o.activeInHierarchy || !active)) return c;
		}
		throw new ArgumentException ("no " + (active ? "active " : "") + type.Name + " in the level");
	}

	static GameObject Named (string name) {
		GameObject o = GameObject.Find (name);
		if (!o) throw new ArgumentException ("no active object " + name);
		return o;
	}

	static object To (string value, Type type) {
		// The invariant culture makes "0.5" parse the same on any locale.
		return Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
	}

	static float Num (string value) {
		return float.Parse (value, CultureInfo.InvariantCulture);
	}
}
