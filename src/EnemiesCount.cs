/*
 * Tracks kills against the enemies array and pickups against the objective array, keeps the
 * on-screen counter current, and reports a win, a loss or a progress description to
 * Gamemanagernew. Other scripts reach it through the static Instance set in Awake and call
 * EnemyDied and ObjectivePicked. The level is won only once both counts are complete, and an empty
 * array counts as complete from Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemiesCount : MonoBehaviour {
		public GameObject[] enemies;
		public GameObject[] objective;
		public GameObject wom;
		public Text txtEnem;
		bool obj_done;
		bool enem_done;

		[HideInInspector]
		public int dead;
		[HideInInspector]
		public int obj;

		public bool women;

		public static EnemiesCount Instance;
		void Awake(){
				Instance = this;
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}

		void Start(){
				dead = 0;
				obj = 0;
				obj_done = false;
				enem_done = false;
				// The counter shows two-digit killed and total values, so 3 of 12 enemies reads
				// "03 / 12".
				txtEnem.text = "00 / " + enemies.Length.ToString("00");
				if (objective.Length == 0) {
						obj_done = true;
				}
				if (enemies.Length == 0) {
						enem_done = true;
				}
		}

		void Update(){
				// Unity treats a destroyed object as null, so losing wom loses the level.
				// The flag is cleared so the level is lost once, not again every frame.
				if (women == true && !wom) {
						women = false;
						Gamemanagernew.instance.loose ();
				}
		}

		public void EnemyDied(){
				dead++;
				Debug.Log(dead+"Value");
				txtEnem.text = dead.ToString("00") + " / " + enemies.Length.ToString("00");
			
				if (dead == enemies.Length) {
						enem_done = true;
						// On level 6 this turns on camerlvl and turns off fence without winning.
						// On level 9 it turns both on. Any other level wins and returns at the
						// first win call.
						if (obj_done) {
								if (Application.loadedLevel == 6) {
										Animation_startup.Instanse_ani.camerlvl.SetActive(true);
										Animation_startup.Instanse_ani.fence.SetActive(false);
								}
								else if (Application.loadedLevel != 9){
										Gamemanagernew.instance.win ();	
										return;
								}
								if (Application.loadedLevel == 9) {
										Animation_startup.Instanse_ani.camerlvl.SetActive(true);
										Animation_startup.Instanse_ani.fence.SetActive(true);
								}
								else if (Application.loadedLevel != 6){
										Debug.Log("Here :-/");
										Gamemanagernew.instance.win ();	
										return;
								}

						}
						// Levels 6 and 9 never show the enemy description. On other levels this
						// line is reached only while objectives remain.
						if (Application.loadedLevel != 6 && Application.loadedLevel != 9) {
								Gamemanagernew.instance.showdescription ("enem");
						}
				}
		}

		public void ObjectivePicked(){ 
				obj++;
				if (obj == objective.Length) {
						obj_done = true;
						if (enem_done) {
								Gamemanagernew.instance.win ();	
						} else {
								Gamemanagernew.instance.showdescription("obj");
						}
				} 
				else {
						// Here obj counts picked objectives and is below the array length, so it
						// indexes the next objective in array order. For example, with three
						// objectives the first pick activates objective[1].
						if (objective [obj] != null) {
							if (!objective [obj].activeInHierarchy) {
								Debug.Log ("here1");
								objective [obj].SetActive (true);
							}
						
						}
				}
		}
}
