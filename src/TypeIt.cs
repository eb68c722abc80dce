using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types text into the Text on its own object, one letter a frame; a new text starts over.
/// </summary>
public class TypeIt : MonoBehaviour {

	public static TypeIt instance;

	public string text = string.Empty;

	string typed = string.Empty;
	int letters;

	void Awake(){
		instance = this;
	}

	void Update () {
		if (text != typed) {
			typed = text;
			letters = 0;
		}
		if (letters <= typed.Length) {
			GetComponent<Text> ().text = typed.Substring (0, letters++);
		}
	}
}
