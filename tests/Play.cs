using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Builds a level as the example does and follows command lines, returning what they print.
/// </summary>
public abstract class Play {
	StringWriter output = new StringWriter ();

	protected void Level (string level, int index = 1) {
		Console.SetOut (output);
		Levels.Build (level, index);
	}

	protected string Do (params string[] lines) {
		int from = output.GetStringBuilder ().Length;
		foreach (string line in lines) Commands.Do (line);
		return output.ToString ().Substring (from);
	}

	protected static T Get<T> (string name) where T : class {
		return UnityHost.Objects.First (o => o.name == name).GetComponent<T> ();
	}

	protected static string Txt (string name) {
		return Get<Text> (name).text;
	}

	protected static bool On (string name) {
		return GameObject.Find (name) != null;
	}

	protected static string Clip (string name) {
		return Get<AudioSource> (name).clip.name;
	}
}
