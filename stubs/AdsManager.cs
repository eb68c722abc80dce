// Plain stand-in for the ad service: it shows no ad, it only writes which one it would show.
using UnityEngine;

public class AdsManager : MonoBehaviour {
	public static AdsManager Instance;

	void Awake () {
		Instance = this;
	}

	public void showUnity () {
		Debug.Log ("ad: Unity video");
	}

	public void ShowInterstitail () {
		Debug.Log ("ad: interstitial");
	}

	// Plays no video: stores "reward" 1 as a finished one would.
	public void ShowRewardedVideo () {
		Debug.Log ("ad: rewarded video");
		PlayerPrefs.SetInt ("reward", 1);
	}
}
