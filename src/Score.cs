using UnityEngine;

/// <summary>
/// The player's reward count, shown on the win panel.
/// </summary>
public class Score : MonoBehaviour {

	public static Score S_instance;

	public int score;

	void Awake(){
		S_instance = this;
	}
}
