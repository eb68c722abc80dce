/*
 * Builds one named level from GameObjects and components and wires their fields by hand. It clears
 * the host state and sets the level index, so each build starts fresh. Small helpers create
 * objects active or hidden, add a component, make named Text objects and name-only audio clips.
 * Objects that start hidden are the panels and buttons that scripts show later. The object names
 * are the ones Commands and the tests look up, so renaming one breaks them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds one level's objects with the real scripts and sets their fields, as the level's scene
/// would. The first frame runs with the first command (see Commands).
/// </summary>
public static class Levels {

	public static void Build (string level, int index) {
		// Reset also empties PlayerPrefs, coroutines and queued keys, so nothing carries over
		// between builds.
		UnityHost.Reset ();
		Commands.started = false;
		// Reset zeroes loadedLevel, so the index has to be set after it. The mission tests build
		// with index 6 or 9 and expect the camera object instead of the win panel.
		Application.loadedLevel = index;
		if (level == "mission") {
			Mission ();
		} else if (level == "door") {
			Door ();
		} else if (level == "password") {
			Password ();
		} else {
			throw new ArgumentException ("LEVEL is mission, door or password, not " + level);
		}
	}

	/// <summary>
	/// An object made with active false is hidden in the hierarchy, so GameObject.Find and the
	/// tests' On report it as off.
	/// </summary>
	static GameObject Obj (string name, bool active = true) {
		GameObject o = new GameObject (name);
		o.SetActive (active);
		return o;
	}

	static T Add<T> (string name, bool active = true) where T : Component, new () {
		return Obj (name, active).AddComponent<T> ();
	}

	static Text Txt (string name) {
		return Add<Text> (name);
	}

	/// <summary>
	/// Only the name is set; the tests check the camera's clip by comparing it with "gameplay" or
	/// "pannel".
	/// </summary>
	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	/// <summary>
	/// The Collider lets an enter or exit command reach the Objective, and the MapMarker is what
	/// the tests expect to be switched off after a pick.
	/// </summary>
	static GameObject Pickup (string name, bool active) {
		GameObject o = Obj (name, active);
		o.AddComponent<Objective> ();
		o.AddComponent<MapMarker> ();
		o.AddComponent<Collider> ();
		return o;
	}

	static void Mission () {
		// The enter and exit commands take their other collider from this object.
		Add<Collider> ("FPS Player");
		Add<Score> ("Score");
		Add<AdsManager> ("AdsManager");
		Animation_startup ani = Add<Animation_startup> ("Animation_startup");
		// The fence starts on and camerlvl starts off; the tests expect index 6 to end with the
		// fence gone and index 9 to keep it.
		ani.camerlvl = Obj ("camerlvl", false);
		ani.fence = Obj ("fence");
		Gamemanagernew gm = Add<Gamemanagernew> ("Gamemanagernew");
		gm.description = Obj ("description");
		gm.description.AddComponent<Text> ();
		// TypeIt writes this into the object's Text one letter a frame, so the tests wait before
		// reading it.
		gm.description.AddComponent<TypeIt> ().text = "Kill the three enemies, pick up both objectives and keep her alive.";
		gm.cf2panel = Obj ("cf2panel", false);
		gm.winp = Obj ("winp", false);
		gm.loosep = Obj ("loosep", false);
		gm.pausep = Obj ("pausep", false);
		gm.btnPickup = Obj ("btnPickup", false);
		gm.txthealth = Txt ("txthealth");
		gm.txtheadshotwin = Txt ("txtheadshotwin");
		gm.txtenemykilledw = Txt ("txtenemykilledw");
		gm.rewardsw = Txt ("rewardsw");
		gm.txtheadshotlose = Txt ("txtheadshotlose");
		gm.txtenemykilledl = Txt ("txtenemykilledl");
		gm.rewardsl = Txt ("rewardsl");
		gm.camera = Add<AudioSource> ("camera");
		gm.gameplaysound = Clip ("gameplay");
		gm.pannelsound = Clip ("pannel");
		EnemiesCount count = Add<EnemiesCount> ("EnemiesCount");
		// With three enemies, the tests expect the count "01 / 03" after the first kill. The
		// second objective starts hidden and must appear after the first is picked.
		count.enemies = new GameObject[] { Obj ("enemy1"), Obj ("enemy2"), Obj ("enemy3") };
		count.objective = new GameObject[] { Pickup ("objective1", true), Pickup ("objective2", false) };
		count.wom = Obj ("wom");
		count.women = true;
		count.txtEnem = Txt ("txtEnem");
	}

	static void Door () {
		GameObject player = Obj ("FPS Player");
		player.AddComponent<Collider> ();
		// The rewarded-video test expects this to reach 200.
		player.AddComponent<FPSPlayer> ().hitPoints = 100;
		player.AddComponent<WeaponBehavior> ();
		Add<envirement> ("desert");
		Add<AdsManager> ("AdsManager");
		GameManager gm = Add<GameManager> ("GameManager");
		gm.player = player;
		gm.door1 = Add<Animator> ("door1").gameObject;
		// With door1 at z 5, the tests expect the open prompt with the player at z 4, one unit
		// away, and none at z 2.5.
		gm.door1.transform.position = new Vector3 (0, 0, 5);
		gm.door2 = Add<Animator> ("door2").gameObject;
		// Both animators start off; the door test expects them on once the door opens with the
		// key.
		gm.door1.GetComponent<Animator> ().enabled = gm.door2.GetComponent<Animator> ().enabled = false;
		gm.gameplay = Obj ("gameplay");
		gm.map = Obj ("map");
		gm.Endpoint = Obj ("Endpoint");
		gm.opendoor = Obj ("opendoor", false);
		gm.searchKey = Obj ("searchKey", false);
		gm.killPannel = Obj ("killPannel", false);
		gm.adsPannel = Obj ("adsPannel", false);
		gm.btnVideo = Obj ("btnVideo", false);
		gm.pausePannel = Obj ("pausePannel", false);
		gm.winPannel = Obj ("winPannel", false);
		gm.LoosePannel = Obj ("LoosePannel", false);
		gm.EnemyKilled = Txt ("EnemyKilled");
		gm.AdsText = Txt ("AdsText");
		gm.health = Add<Slider> ("health");
		gm.cam = Add<AudioSource> ("cam").gameObject;
	}

	static void Password () {
		PassCrack pc = Add<PassCrack> ("PassCrack");
		pc.soldier = Add<Animation> ("soldier").gameObject;
		pc.table = Obj ("table");
		// The test expects the soldier to stop 1.4 to 1.5 units from this position.
		pc.table.transform.position = new Vector3 (0, 0, 5);
		pc.circle = Obj ("circle");
		// The wheel stays still until it is enabled again.
		pc.circle.AddComponent<Rotate> ().enabled = false;
		pc.btnquest = new GameObject[4];
		// Button i gets colour i, in the same order as PasswordTests.Colours, so an index in that
		// array is the QuestBtn argument.
		string[] colours = { "Red", "Green", "Blue", "Yellow" };
		for (int a = 0; a < 4; a++) {
			pc.btnquest[a] = Add<Button> ("btn" + colours[a], false).gameObject;
		}
		pc.description = Obj ("description");
		pc.PassPanel = Obj ("PassPanel", false);
		pc.PuzzlePanle = Obj ("PuzzlePanle", false);
		pc.btnLogin = Obj ("btnLogin", false);
		pc.btnEnter = Obj ("btnEnter", false);
		pc.keyboard = Obj ("keyboard", false);
		pc.tellPanel = Obj ("tellPanel", false);
		pc.Status = Obj ("Status", false);
		pc.LoadingScreen = Obj ("LoadingScreen", false);
		pc.pausePanel = Obj ("pausePanel", false);
		pc.winPanel = Obj ("winPanel", false);
		pc.LosePanel = Obj ("LosePanel", false);
		pc.btnSpin = Obj ("btnSpin");
		pc.btnFind = Obj ("btnFind");
		pc.txtWrite = Txt ("txtWrite");
		pc.txtChance = Txt ("txtChance");
		pc.txtFind = Txt ("txtFind");
		pc.txtColor = Txt ("txtColor");
		pc.txtStatus = Txt ("txtStatus");
		pc.txtPass = Txt ("txtPass");
		pc.camera = Add<AudioSource> ("camera");
		pc.gameplaysound = Clip ("gameplay");
		pc.pannelsound = Clip ("pannel");
	}
}
