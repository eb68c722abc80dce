/*
 * Runs one level's screen flow: it shows the door prompt by player distance, opens the doors when
 * a key is stored, and turns the static win, loose and KillAll flags into panels. Update consumes
 * each flag once. Rewarded-video results arrive through the PlayerPrefs key "reward", polled every
 * frame, and are applied according to btnName, which HealthAndBuullet sets when it pauses the game
 * for the ads panel. Scene changes and level progress go through Application.LoadLevel and
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using  ControlFreak2;

public class GameManager : MonoBehaviour {
		public static GameManager  Instance ;
		/// <summary>
		/// These are public static so they can be set without a reference to the instance, and
		/// Update clears each one as it acts on it.
		/// </summary>
		public static bool loose ,win , door , KillAll ;
		public Text EnemyKilled , AdsText;
		public static int kill , health_Counter, Bullet_Counter;
		public GameObject player , gameplay , pausePannel,winPannel , LoosePannel , map , Endpoint,killPannel , cam , adsPannel , btnVideo;
		public GameObject door1 , door2 , opendoor , searchKey;
		public Slider health;
		private float dist;
		private string btnName;
		private GameObject Envirement;
	
		void Awake(){
				Instance = this;
		}
	
		void Start () {
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
				Envirement = GameObject.Find ("desert");
				door = false;
				Endpoint.SetActive (true);
				Time.timeScale = 1;
				kill = 0;
				health_Counter = 0;
				Bullet_Counter = 0;
				AdsText.text = string.Empty;
				EnemyKilled.text = kill.ToString ();
				// A stored sound value of 1 mutes the camera audio and 0 unmutes it. Any other
				// value leaves it as set in the scene.
				if (PlayerPrefs.GetInt("sound") == 1) {
					cam.GetComponent<AudioSource>().mute = true;
				}
				else if (PlayerPrefs.GetInt("sound") == 0) {
					cam.GetComponent<AudioSource>().mute = false;
				}
		}

		void Update () {
				dist = Vector3.Distance (player.transform.position, door1.transform.position);
				// The prompt shows under 2 units and hides over 2, and at exactly 2 neither branch
				// runs. The door flag keeps the panel from being toggled every frame.
				if (dist < 2) {
						if (!door) {
								door = true;
								opendoor.SetActive (true);
						}
				}
				if (dist > 2) {
						if (door) {
								door = false;
								opendoor.SetActive (false);
						}
				}
				// Escape pauses only while neither end panel is open.
				if (CF2Input.GetKeyDown (KeyCode.Escape) && !winPannel.activeInHierarchy && !LoosePannel.activeInHierarchy) {
						pause ();
				}
				if (win == true) {
						win = false;
						print ("you win");
						StartCoroutine (showWin ());
				}
				if (loose == true) {
						loose = false;
						print ("you loose");
						StartCoroutine (showLoose ());
				}

				if (KillAll == true) {
						KillAll = false;
						killPannel.SetActive (true);
				}

				// The key is reset to 0 before handling so each result is applied once. A value of
				// 1 leads to the reward messages and 2 to the no-video message.
				if (PlayerPrefs.GetInt ("reward") == 1) {
						PlayerPrefs.SetInt ("reward", 0);
						RewardedVideoHandler (1);
				}

				if (PlayerPrefs.GetInt ("reward") == 2) {
						PlayerPrefs.SetInt ("reward", 0);
						RewardedVideoHandler (2);
				}
		}

		public void killed(){
				kill++;
				EnemyKilled.text = kill.ToString ();
		}

		public void openDoor(){
				// Without the stored key, the prompt is swapped for the search-key panel instead
				// of opening the doors.
				if (PlayerPrefs.GetInt ("haveKey") == 1) {
						door1.GetComponent<Animator> ().enabled = true;
						door2.GetComponent<Animator> ().enabled = true;
						opendoor.SetActive (false);
						Endpoint.SetActive (false);
				} else {
						opendoor.SetActive (false);
						searchKey.SetActive (true);
				}
		}

		public void killOkbtn(){
				killPannel.SetActive (false);
		}

		public void crossSearch(){
				searchKey.SetActive (false);
		}

		/// <summary>
		/// Waits one second of scaled time before freezing time and showing the win panel.
		/// showLoose does the same for the lose panel.
		/// </summary>
		IEnumerator showWin(){
				yield return new WaitForSeconds (1);
				Time.timeScale = 0;
				gameplay.SetActive (false);
				winPannel.SetActive (true);
				map.SetActive (false);
		}

		IEnumerator showLoose(){
				yield return new WaitForSeconds (1);
				Time.timeScale = 0;
				gameplay.SetActive (false);
				map.SetActive (false);
				LoosePannel.SetActive (true);
		}

		public void pause(){
				Time.timeScale = 0;
				gameplay.SetActive (false);
				map.SetActive (false);
				pausePannel.SetActive (true);
		}

		public void resume(){
				Time.timeScale = 1;
				gameplay.SetActive (true);
				map.SetActive (true);
				pausePannel.SetActive (false);
		}

		public void replay(){
				// Disables the envirement component and reloads the current scene, whereas home
				// and next destroy the object.
				Envirement.GetComponent<envirement> ().enabled = false;
			Application.LoadLevel(Application.loadedLevel);
		}

		public void home(){
				Destroy(Envirement);
				Application.LoadLevel("Main Menu");
		}

		public void next(){
				Destroy(Envirement);
				PlayerPrefs.SetInt ("clear", 1);
				// Progress advances only when finishing the level right after the stored one. With
				// leval 3, finishing level 4 stores 4, while finishing level 2 leaves it at 3.
				if (Application.loadedLevel == PlayerPrefs.GetInt ("leval") + 1) {
						PlayerPrefs.SetInt ("leval", PlayerPrefs.GetInt ("leval") + 1);
				}
				Application.LoadLevel ("Main Menu");
		}

		public void smiley(){
		}

		/// <summary>
		/// Restores time and clears btnName, so a later reward grants nothing until
		/// HealthAndBuullet sets it again.
		/// </summary>
		public void crossAd(){
				adsPannel.SetActive (false);
				Time.timeScale = 1;
				btnName = string.Empty;
		}

		public void HealthAndBuullet(string name){
				// Time stays frozen while the ads panel is open, until crossAd sets it back to 1.
				// The counters record how often each prompt was shown.
				Time.timeScale = 0;
				if (name == "bullet") {
						adsPannel.SetActive (true);
						AdsText.text = string.Empty;
						AdsText.text = "You are short of Bullets. Kill enemy and pick up their guns or Watch Video to Get Bullets.";
						Bullet_Counter++;
						btnName = "bullet";
						btnVideo.SetActive (true);
				}
				if (name == "health") {
						adsPannel.SetActive (true);
						AdsText.text = string.Empty;
						AdsText.text = "Your Health is Getting Low. Cancel to Continue or Watch video to Regenerate Health.";
						health_Counter++;
						btnName = "health";
						btnVideo.SetActive (true);
				}
		}

		/// <summary>
		/// Index 1 grants by btnName: 100 hit points for health or 20 bullets for bullet, and an
		/// empty btnName grants nothing. Index 2 only shows the unavailable message. Both hide the
		/// video button, and neither restores time.
		/// </summary>
		private void RewardedVideoHandler(int index)
		{
				if (index == 1) {
						if (btnName == "health") {
								AdsText.text = "Video is Watched Successfully! Health is Regenerated!";
								FPSPlayer.instance.hitPoints += 100f;
								btnVideo.SetActive (false);
						}
						if (btnName == "bullet") {
								AdsText.text = "Video is Watched Successfully! Bullets are Rewarded!";
								WeaponBehavior.instance.bulletsLeft += 20;
								btnVideo.SetActive (false);

						}
				}
				if (index == 2) {
						AdsText.text = "Sorry No Video Available due to Poor Internet Connection. Try Again Later!";
						btnVideo.SetActive (false);
			
				}
		}

		public void Rvideo(){
				AdsManager.Instance.ShowRewardedVideo ();
		}
}
