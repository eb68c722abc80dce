// Stands in for the FPS kit's player and weapon: the hit points and bullets that GameManager rewards.
using UnityEngine;

public class FPSPlayer : MonoBehaviour {
	public static FPSPlayer instance;
	public float hitPoints;

	void Awake () {
		instance = this;
	}
}

public class WeaponBehavior : MonoBehaviour {
	public static WeaponBehavior instance;
	public int bulletsLeft;

	void Awake () {
		instance = this;
	}
}
