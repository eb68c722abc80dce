/*
 * Drives the password level: the opening walk, the keyboard, the password check, the colour wheel,
 * pausing and leaving. It checks panels, texts, the soldier's animation and position, PlayerPrefs
 * and the printed LoadLevel lines.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PasswordTests : Play {
	/// <summary>
	/// This order matches the button order in Levels, so an index into it is a QuestBtn argument.
	/// </summary>
	static readonly string[] Colours = { "Red", "Green", "Blue", "Yellow" };

	[Fact]
	public void TheSoldierWalksToTheTableAfterTheDescription () {
		Level ("password");
		Do ("wait 2");
		Assert.True (Time.timeScale == 0 && On ("description"));
		Do ("call PassCrack.cross", "wait 0.5");
		Assert.True (Time.timeScale == 1 && !On ("description"));
		// Half a second after the description closes, the soldier is still not walking; it walks
		// by 1.2 s and is idle by the table after 4 more seconds.
		Assert.Null (Get<Animation> ("soldier").playing);
		Do ("wait 0.7");
		Assert.Equal ("walk", Get<Animation> ("soldier").playing);
		Do ("wait 4");
		Assert.Equal ("idle", Get<Animation> ("soldier").playing);
		Assert.True (On ("btnLogin"));
		Assert.InRange (Vector3.Distance (Get<Transform> ("soldier").position, Get<Transform> ("table").position), 1.4f, 1.5f);
	}

	[Fact]
	public void TheKeyboardTypesAndErases () {
		Level ("password");
		Do ("call PassCrack.Login", "call PassCrack.Buttons a", "call PassCrack.Buttons b");
		Assert.True (On ("PassPanel") && !On ("btnLogin") && On ("btnEnter"));
		Assert.Equal ("ab", Txt ("txtWrite"));
		Do ("call PassCrack.backspace", "call PassCrack.backspace");
		// Erasing to an empty text keeps Enter shown; only a further backspace hides it.
		Assert.True (Txt ("txtWrite") == "" && On ("btnEnter"));
		Do ("call PassCrack.backspace");
		Assert.False (On ("btnEnter"));
	}

	[Theory]
	[InlineData ("alpha", "Password Cracked Successfully!", "winPanel", 1)]
	[InlineData ("beta", "Sorry! Try Again.", "LosePanel", 0)]
	public void ThePasswordWinsOrLoses (string typed, string status, string panel, int lvl) {
		Level ("password");
		Do ("call PassCrack.cross");
		// Writing the expected password straight into txtPass skips the wheel.
		Get<Text> ("txtPass").text = "alpha";
		Do ("call PassCrack.Buttons " + typed, "call PassCrack.EnterPass", "wait 1.1");
		Assert.True (On ("Status") && !On ("PassPanel"));
		Assert.Equal (status, Txt ("txtStatus"));
		Do ("wait 3");
		Assert.True (On (panel) && Time.timeScale == 0 && Clip ("camera") == "pannel");
		Assert.Equal (lvl, PlayerPrefs.GetInt ("lvl"));
	}

	void SpinTheWheel () {
		Level ("password");
		// One second is within the wheel's three seconds of turning.
		Do ("call PassCrack.cross", "call PassCrack.FindPassbtn", "call PassCrack.Spin", "wait 1");
	}

	[Fact]
	public void TheWheelTellsTheColourThatGivesThePassword () {
		SpinTheWheel ();
		Assert.True (On ("PuzzlePanle") && On ("btnYellow") && !On ("btnSpin") && Get<Rotate> ("circle").enabled);
		Assert.False (Get<Button> ("btnRed").enabled);
		// At 3.1 s the wheel has stopped and the buttons are enabled again.
		Do ("wait 2.1");
		Assert.False (Get<Rotate> ("circle").enabled);
		Assert.True (Get<Button> ("btnRed").enabled);
		Assert.Equal ("Chances Left: 2", Txt ("txtChance"));
		Do ("call PassCrack.QuestBtn " + Array.IndexOf (Colours, Txt ("txtColor")));
		Assert.True (On ("tellPanel"));
		Assert.Contains (Txt ("txtPass"), new[] { "alpha", "squad", "lucky", "revenge" });
		Do ("call PassCrack.btnOkay");
		Assert.True (On ("PassPanel") && On ("keyboard") && !On ("tellPanel") && !On ("PuzzlePanle"));
	}

	[Fact]
	public void TwoWrongColoursLoseAndAnyColourCanBeDrawn () {
		SpinTheWheel ();
		Do ("wait 2.1");
		int right = Array.IndexOf (Colours, Txt ("txtColor"));
		// Adding 1 and 2 modulo 4 gives two different wrong colours: with right at 3 they are 0
		// and 1.
		Do ("call PassCrack.QuestBtn " + (right + 1) % 4, "call PassCrack.QuestBtn " + (right + 2) % 4, "wait 4.5");
		Assert.True (On ("LosePanel") && !On ("tellPanel"));
		HashSet<string> drawn = new HashSet<string> ();
		// Eighty draws are expected to show every one of the four colours.
		for (int a = 0; a < 80; a++) {
			Do ("call PassCrack.OnAnimaStop");
			drawn.Add (Txt ("txtColor"));
		}
		Assert.Equal (4, drawn.Count);
	}

	[Fact]
	public void EscapePausesOnlyWithNoPanelOpen () {
		Level ("password");
		Do ("call PassCrack.cross", "key Escape", "wait 0.1");
		Assert.True (On ("pausePanel") && Time.timeScale == 0 && Clip ("camera") == "pannel");
		Do ("key Escape", "wait 0.1");
		Assert.True (!On ("pausePanel") && Time.timeScale == 1 && Clip ("camera") == "gameplay");
		// With a panel opened directly, Escape must not pause.
		Get<Transform> ("winPanel").gameObject.SetActive (true);
		Do ("key Escape", "wait 0.1");
		Assert.False (On ("pausePanel"));
		Do ("call PassCrack.Pause");
		Assert.Equal (0, Time.timeScale);
		Do ("call PassCrack.Resume");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void LeavingShowsTheLoadingScreen () {
		Level ("password");
		Assert.Equal ("LoadLevel 1\n", Do ("call PassCrack.Replay"));
		Assert.True (On ("LoadingScreen"));
		// Built at index 1, Next loads 2 and stores next as 1.
		Assert.Equal ("LoadLevel 2\n", Do ("call PassCrack.Next"));
		Assert.Equal (1, PlayerPrefs.GetInt ("next"));
		Assert.Equal ("LoadLevel 0\n", Do ("call PassCrack.Home"));
	}
}
