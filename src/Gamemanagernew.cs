/*
 * Runs the in-level HUD and end-of-level flow from one scene object, reachable through the static
 * instance set in Awake. It shows objective messages, pause, win and lose panels, and swaps the
 * music on a single AudioSource. win and loose hide the control panel at once; their coroutines
 * then wait two seconds before showing results from headshot, EnemiesCount and Score, and freezing
 * time. Escape pauses or resumes only while neither result panel is active.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Gamemanagernew : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so callers must run after this object has awakened, and a later copy
	/// would replace it.
	/// </summary>
	public static Gamemanagernew instance;


	public Text txthealth;

	/// <summary>
	/// Static, so the count survives scene loads; nothing here resets it.
	/// </summary>
	public static int headshot;



	public Text txtheadshotwin;
	public Text txtenemykilledw;
	public Text txtenemykilledl;
	public Text rewardsw;
	public Text rewardsl;
	public Text txtheadshotlose;

	// Canvas

	public GameObject cf2panel;
	public GameObject description;
	public GameObject winp;
	public GameObject loosep;
	public GameObject pausep;

	public GameObject btnPickup;

	public GameObject loading;
	AsyncOperation async ;


	public AudioSource camera;

	public AudioClip gameplaysound;
	public AudioClip pannelsound;

	int NEEXT;

	void Awake(){

		instance = this;
		
		
	}


	// Use this for initialization
	void Start () {
		
		txthealth.text = "100%";
		txtheadshotlose.text = "0";
		txtheadshotwin.text = "0";


		setsound ("game");

	}
	
	// Update is called once per frame
	void Update () {

		if (ControlFreak2.CF2Input.GetKeyDown (KeyCode.Escape) && !winp.activeInHierarchy && !loosep.activeInHierarchy) {
			
			
			// Escape toggles between pause and resume, but not over the win or lose panel.
			if (pausep.activeInHierarchy) {
				ResumeB();
			}
			
			else if (!pausep.activeInHierarchy) {
				pauseB();
				
			}
		}
	}




	public void cross(){
		description.SetActive (false);
		cf2panel.SetActive (true);
	}



	public void showdescription(string what){



		// Cleared first, so any value other than "obj" or "enem" opens the panel with empty text.
		TypeIt.instance.text = string.Empty;

		if (what == "obj") {

			TypeIt.instance.text = "Objective is Cleared Now. Kill the Remaining Enemies!";


		} else if(what=="enem"){
			TypeIt.instance.text = "All Enemies are Killed. Clear the Objective Now!";
		
		}
		cf2panel.SetActive (false);
		description.SetActive (true);

	}



	public void win(){


		cf2panel.SetActive (false);

		StartCoroutine ("winshow");

	}



	public void loose(){
		cf2panel.SetActive (false);
		StartCoroutine ("looseshow");
	}



	IEnumerator winshow(){

		// This wait uses scaled time, so it does not advance while timeScale is 0.
		yield return new WaitForSeconds (2.0f);
		winp.SetActive (true);


		if (txtheadshotwin) {
			txtheadshotwin.text = headshot.ToString ("00");
		}




		txtenemykilledw.text = EnemiesCount.Instance.dead.ToString ("00");

		rewardsw.text = Score.S_instance.score.ToString ("00");





		// Raises progress only when clearing the next unlocked level: with lvl 2 and scene index
		// 3, lvl becomes 3, while replaying scene 2 leaves it unchanged.
		if (  Application.loadedLevel == PlayerPrefs.GetInt ("lvl") + 1) {

			Debug.Log ("what is this ?>");
			PlayerPrefs.SetInt ("lvl", PlayerPrefs.GetInt ("lvl") + 1);
			Debug.Log("lvl");
		}



		
		setsound ("pannel");














		AdsManager.Instance.showUnity ();







		// Set after the panel and ad calls, so gameplay freezes behind the results screen.
		Time.timeScale = 0;



		

	}


	IEnumerator looseshow(){
		yield return new WaitForSeconds (2.0f);
		loosep.SetActive (true);
		Time.timeScale = 0;
			if (txtheadshotlose) {
				txtheadshotlose.text = headshot.ToString ("00");
			}
		txtenemykilledl.text = EnemiesCount.Instance.dead.ToString ("00");
		rewardsl.text="00";


		setsound ("pannel");




		AdsManager.Instance.ShowInterstitail ();

	}




	public void homeB(){
		Application.LoadLevel (0);
		AdsManager.Instance.ShowInterstitail ();

	}

	public void Next(){

		winp.SetActive (false);
		// Written before scene 0 loads, so the flag is still there after the load.
		PlayerPrefs.SetInt ("next", 1);
		Application.LoadLevel (0);

	}

	public void pauseB(){

		Time.timeScale = 0;
		pausep.SetActive (true);

		setsound ("pannel");

		AdsManager.Instance.showUnity ();


	}

	public void ResumeB(){
		Time.timeScale = 1;
		pausep.SetActive (false);

		setsound ("game");



	}
	//Retry level

	public void retryb(){
		pausep.SetActive (false);
		Application.LoadLevel (Application.loadedLevel);
	}



	/// <summary>
	/// Any other string keeps the current clip, but Play still restarts it.
	/// </summary>
	void setsound(string play){


		if (play == "game") {
			camera.clip = gameplaysound;
		
		} else if (play == "pannel") {

			camera.clip =pannelsound;
		
		}
	

		camera.Play ();


	
	}
}
