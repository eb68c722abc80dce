/*
 * Shows the pickup button while the object named "FPS Player" is inside this trigger and hides it
 * on exit, and Pick reports the pickup, then hides the button, map marker and this object.
 */
using UnityEngine;

public class Objective : MonoBehaviour {
	void Awake () {
		// Each Objective overwrites Instance on Awake, so only the last one awakened stays
		// reachable through it.
		Instance = this;
	}
	
	private GameObject player;
	public static Objective Instance;	 		

	void Start () {
		player= GameObject.Find ("FPS Player");
	}
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "FPS Player")
        
            Gamemanagernew.instance.btnPickup.SetActive(true);
        

    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == "FPS Player")
        
            Gamemanagernew.instance.btnPickup.SetActive(false);
        
    }

    public void Pick()
    {
        Debug.Log("here");
        EnemiesCount.Instance.ObjectivePicked();
        Gamemanagernew.instance.btnPickup.SetActive(false);
        gameObject.GetComponent<MapMarker>().hide();
        gameObject.SetActive(false);
    }
}
