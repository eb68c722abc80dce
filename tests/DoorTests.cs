/*
 * Drives the door level through Play's Level and Do and checks the results on active objects,
 * texts, PlayerPrefs, the time scale and printed output. Each test builds a fresh level, so no
 * state is shared between them.
 */
using UnityEngine;
using Xunit;

public class DoorTests : Play {

	[Fact]
	public void TheDoorOpensWithTheKey () {
		Level ("door");
		// A wait lets a frame's Update see the new position.
		Do ("move FPS Player 0 0 4", "wait 0.1");
		Assert.True (On ("opendoor"));
		Do ("move FPS Player 0 0 2.5", "wait 0.1");
		Assert.False (On ("opendoor"));
		Do ("call GameManager.openDoor");
		Assert.True (On ("searchKey"));
		// Closes the key search, steps back within range and stores haveKey 1 before trying the
		// door again.
		Do ("call GameManager.crossSearch", "move FPS Player 0 0 4", "wait 0.1", "pref haveKey 1", "call GameManager.openDoor");
		Assert.True (Get<Animator> ("door1").enabled && Get<Animator> ("door2").enabled);
		Assert.False (On ("opendoor") || On ("searchKey") || On ("Endpoint"));
	}

	[Fact]
	public void KillsCountAndKillAllShowsItsPanelOnce () {
		Level ("door");
		// Two kills should show "2". The final wait checks that closing the panel keeps it closed
		// while KillAll stays true.
		Do ("call GameManager.killed", "call GameManager.killed", "set GameManager.KillAll true", "wait 0.1");
		Assert.Equal ("2", Txt ("EnemyKilled"));
		Assert.True (On ("killPannel"));
		Do ("call GameManager.killOkbtn", "wait 0.1");
		Assert.False (On ("killPannel"));
	}

	[Theory]
	[InlineData ("win", "winPannel")]
	[InlineData ("loose", "LoosePannel")]
	public void WinAndLoseShowTheirPanelASecondLater (string flag, string panel) {
		Level ("door");
		// The message prints at once, but the panel appears only after a second: it is not there
		// after 0.5 s and is there at 1.5 s.
		Assert.Contains ("you " + flag, Do ("set GameManager." + flag + " true", "wait 0.5"));
		Assert.False (On (panel));
		Do ("wait 1");
		Assert.True (On (panel) && Time.timeScale == 0);
		Assert.False (On ("gameplay") || On ("map"));
		// Once the game has ended, Escape must not bring up the pause panel.
		Do ("key Escape", "wait 0.1");
		Assert.False (On ("pausePannel"));
	}

	[Fact]
	public void PauseAndResume () {
		Level ("door");
		Do ("call GameManager.pause");
		Assert.True (On ("pausePannel") && Time.timeScale == 0 && !On ("gameplay"));
		Do ("call GameManager.resume");
		Assert.True (On ("gameplay") && On ("map") && Time.timeScale == 1 && !On ("pausePannel"));
		Do ("key Escape", "wait 0.1");
		Assert.True (On ("pausePannel"));
	}

	[Fact]
	public void AWatchedVideoRegeneratesHealth () {
		Level ("door");
		// The word "health" becomes the method's single string argument.
		Do ("call GameManager.HealthAndBuullet health");
		Assert.True (On ("adsPannel") && On ("btnVideo") && Time.timeScale == 0);
		Assert.StartsWith ("Your Health is Getting Low.", Txt ("AdsText"));
		Assert.Contains ("ad: rewarded video", Do ("call GameManager.Rvideo", "wait 0.1"));
		Assert.Equal (200, FPSPlayer.instance.hitPoints);
		Assert.Equal ("Video is Watched Successfully! Health is Regenerated!", Txt ("AdsText"));
		Assert.False (On ("btnVideo"));
	}

	[Fact]
	public void RewardsGoOnlyToTheOfferOpen () {
		Level ("door");
		Do ("call GameManager.HealthAndBuullet bullet", "call GameManager.Rvideo", "wait 0.1");
		Assert.Equal (20, WeaponBehavior.instance.bulletsLeft);
		// A stored reward of 2 should give the no-video text instead of a reward.
		Do ("call GameManager.HealthAndBuullet health", "pref reward 2", "wait 0.1");
		Assert.StartsWith ("Sorry No Video Available", Txt ("AdsText"));
		// Once the offer is closed, a video must not add health, and time runs again.
		Do ("call GameManager.crossAd", "call GameManager.Rvideo", "wait 0.1");
		Assert.Equal (100, FPSPlayer.instance.hitPoints);
		Assert.Equal (1, Time.timeScale);
	}

	[Theory]
	[InlineData (1, false, true)]
	[InlineData (0, true, false)]
	public void TheStoredSoundSettingMutesTheCamera (int sound, bool before, bool after) {
		Level ("door");
		// The mute flag starts opposite to the expected result, so only the stored sound setting
		// can change it: 1 mutes and 0 unmutes.
		Get<AudioSource> ("cam").mute = before;
		Do ("pref sound " + sound, "wait 0.1");
		Assert.Equal (after, Get<AudioSource> ("cam").mute);
	}

	[Theory]
	[InlineData (0, 1)]
	[InlineData (1, 1)]
	public void LeavingStoresProgressAndDropsTheDesert (int leval, int after) {
		Level ("door");
		// Replay reloads the built index, 1.
		Assert.Equal ("LoadLevel 1\n", Do ("call GameManager.replay"));
		Assert.False (Get<envirement> ("desert").enabled);
		Assert.Equal ("LoadLevel Main Menu\n", Do ("call GameManager.home"));
		Assert.False (On ("desert"));
		// Stored progress of 0 or 1 both end at 1.
		Do ("pref leval " + leval, "call GameManager.next");
		Assert.Equal (after, PlayerPrefs.GetInt ("leval"));
		Assert.Equal (1, PlayerPrefs.GetInt ("clear"));
	}
}
