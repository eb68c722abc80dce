using UnityEngine;

/// <summary>
/// The camera sequence of levels 6 and 9, which EnemiesCount starts.
/// </summary>
public class Animation_startup : MonoBehaviour {

	public static Animation_startup Instanse_ani;

	public GameObject camerlvl;
	public GameObject fence;

	void Awake(){
		Instanse_ani = this;
	}
}
