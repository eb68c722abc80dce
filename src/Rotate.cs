using UnityEngine;

/// <summary>
/// The colour wheel: PassCrack.Spin switches it on; after three seconds of turning it stops and
/// hands on to PassCrack.OnAnimaStop.
/// </summary>
public class Rotate : MonoBehaviour {

	float turned;

	void Update () {
		transform.Rotate (0, 0, 360 * Time.deltaTime);
		turned += Time.deltaTime;
		if (turned >= 3) {
			turned = 0;
			enabled = false;
			PassCrack.Instance.OnAnimaStop ();
		}
	}
}
