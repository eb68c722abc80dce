/*
 * Drives the mission level with kills, objective picks, triggers, keys and waits, and checks the
 * panels, texts, PlayerPrefs and ad output. The level index given to Level selects the unlock and
 * camera cases.
 */
using UnityEngine;
using Xunit;

public class MissionTests : Play {
	/// <summary>
	/// Pick calls Objective.Pick on the first active Objective, so after the first objective is
	/// hidden the next Pick reaches the second.
	/// </summary>
	const string Kill = "call EnemiesCount.EnemyDied", Pick = "call Objective.Pick";

	[Fact]
	public void KillsCountAndTheLastAsksForTheObjective () {
		Level ("mission");
		Do (Kill);
		Assert.Equal ("01 / 03", Txt ("txtEnem"));
		// Three seconds is 90 frames, enough for the one-letter-a-frame text to finish.
		Do (Kill, Kill, "wait 3");
		Assert.Equal ("All Enemies are Killed. Clear the Objective Now!", Txt ("description"));
		Assert.False (On ("cf2panel"));
	}

	[Fact]
	public void ObjectivesArePickedInTurn () {
		Level ("mission");
		Do ("enter objective1");
		Assert.True (On ("btnPickup"));
		Do ("exit objective1");
		Assert.False (On ("btnPickup"));
		Do ("enter objective1", Pick);
		Assert.Equal (1, Get<EnemiesCount> ("EnemiesCount").obj);
		Assert.False (On ("btnPickup") || On ("objective1") || Get<MapMarker> ("objective1").enabled);
		Assert.True (On ("objective2"));
		Do (Pick, "wait 3");
		Assert.Equal ("Objective is Cleared Now. Kill the Remaining Enemies!", Txt ("description"));
		Do ("call Gamemanagernew.cross");
		Assert.True (On ("cf2panel") && !On ("description"));
	}

	[Theory]
	[InlineData (3, 3)]
	[InlineData (2, 2)]
	public void TheLastKillWinsAndUnlocksOnlyTheNewestLevel (int index, int lvl) {
		Level ("mission", index);
		// The win panel is expected between 1 and 2.5 seconds after the last kill. A stored lvl of
		// 2 rises to 3 at index 3 and stays 2 at index 2.
		string said = Do ("pref lvl 2", "set Score.score 250", Pick, Pick, Kill, Kill, Kill, "wait 1");
		Assert.False (On ("winp") || On ("cf2panel"));
		said += Do ("wait 1.5");
		Assert.True (On ("winp"));
		Assert.Equal ("250", Txt ("rewardsw"));
		// Counts are shown as two digits.
		Assert.Equal ("03", Txt ("txtenemykilledw"));
		Assert.Equal (lvl, PlayerPrefs.GetInt ("lvl"));
		Assert.Equal ("pannel", Clip ("camera"));
		Assert.Contains ("ad: Unity video", said);
		Assert.Equal (0, Time.timeScale);
	}

	[Theory]
	[InlineData (6, false)]
	[InlineData (9, true)]
	public void LevelsSixAndNineStartTheCameraInstead (int index, bool fence) {
		Level ("mission", index);
		Do (Pick, Pick, Kill, Kill, Kill, "wait 3");
		Assert.True (On ("camerlvl"));
		Assert.Equal (fence, On ("fence"));
		Assert.False (On ("winp"));
	}

	[Fact]
	public void LosingTheEscortLoses () {
		Level ("mission");
		// The escort is destroyed after one kill, with Escape pressed twice before the loss;
		// exactly one interstitial is expected.
		string said = Do (Kill, "destroy wom", "key Escape", "wait 1", "key Escape", "wait 2.5");
		Assert.True (On ("loosep"));
		Assert.Equal ("01", Txt ("txtenemykilledl"));
		Assert.Equal ("00", Txt ("rewardsl"));
		Assert.Equal (1, said.Split ("ad: interstitial").Length - 1);
		// After a loss, Escape must neither pause nor restart time.
		Do ("key Escape", "wait 0.1", "key Escape", "wait 0.1");
		Assert.False (On ("pausep"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void PauseAndEscapeToggle () {
		Level ("mission");
		Assert.Contains ("ad: Unity video", Do ("call Gamemanagernew.pauseB"));
		Assert.True (On ("pausep") && Time.timeScale == 0 && Clip ("camera") == "pannel");
		Do ("key Escape", "wait 0.1");
		Assert.True (!On ("pausep") && Time.timeScale == 1 && Clip ("camera") == "gameplay");
		Do ("key Escape", "wait 0.1");
		Assert.True (On ("pausep"));
		Do ("call Gamemanagernew.ResumeB");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void LeavingAsksForTheLevels () {
		Level ("mission");
		Do ("call Gamemanagernew.pauseB");
		Assert.Equal ("LoadLevel 1\n", Do ("call Gamemanagernew.retryb"));
		Assert.False (On ("pausep"));
		Assert.Equal ("LoadLevel 0\n", Do ("call Gamemanagernew.Next"));
		Assert.Equal (1, PlayerPrefs.GetInt ("next"));
		Assert.Equal ("LoadLevel 0\nad: interstitial\n", Do ("call Gamemanagernew.homeB"));
	}

	[Fact]
	public void ALineThatCantBeFollowedSaysWhyAndTheRestGoOn () {
		Level ("mission");
		// An unknown command, an unknown type and a missing object each print a failure, and the
		// kill after them still counts.
		string said = Do ("jump", "call Nobody.x", "destroy nothing", Kill);
		Assert.Equal (3, said.Split ("can't do").Length - 1);
		Assert.Equal ("01 / 03", Txt ("txtEnem"));
	}
}
