/*
 * Drives the family game's scenes (splash, main menu, level selection and gameplay) through typed
 * commands. It checks scene loads, prefs, sounds, ads, purchases, Game Center messages and timed
 * trigger sequences. Most tests load SplashScene first, which creates the sound, ads, plugin and
 * purchase managers that later scenes keep. LevelSelected holds the level to play and LevelInfo
 * the highest level reached; showAds gates ad requests and finalScore totals play time. Timed
 * checks use pairs of waits that bracket the moment a change must happen.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FamilyGameTests : GameTest
{
	/// <summary>
	/// The splash is loaded first so its managers exist, and the prefs are set after it, before
	/// Gameplay reads them. reached defaults to 1, so only the first level counts as reached.
	/// </summary>
	void Play(int level, int reached = 1)
	{
		Run("load SplashScene", "pref LevelSelected " + level, "pref LevelInfo " + reached, "load Gameplay");
	}

	// Both tasks through TaskCompleteBar's animation event, as the player reaches each Finish.
	string CompleteLevel()
	{
		// The exit and second enter make the player reach Finish anew for the second task. The
		// returned text is the whole log so far.
		return Run("enter Player Finish", "wait 0.1", "send TaskCompleteBar TaskCompleted", "exit Player Finish",
			"enter Player Finish", "send TaskCompleteBar TaskCompleted");
	}

	/// <summary>
	/// Counts non-overlapping occurrences: n occurrences split the log into n + 1 pieces. For
	/// example, "a LevelFail b LevelFail" gives 3 pieces and a count of 2.
	/// </summary>
	static int Count(string log, string text) { return log.Split(text).Length - 1; }

	[Fact]
	public void SplashPlaysMusicKeepsTheManagersAndOpensTheMainMenu()
	{
		Run("load SplashScene");
		var music = SoundManager.instance.BgSound;
		Assert.True(music.isPlaying);
		Assert.Equal(1, Pref("showAds"));
		// The main menu replaces the splash between 4.9 and 5.1 s after it loads.
		Run("wait 4.9");
		Assert.Equal("SplashScene", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(Obj("SoundManager") && Obj("AdsManager") && Obj("PluginManager") && Obj("IAPManager"));
		// Loading the splash again must neither add a second SoundManager or AdsManager nor
		// replace the music source already playing.
		Run("load SplashScene");
		Assert.Single(Object.FindObjectsOfType<SoundManager>());
		Assert.Single(Object.FindObjectsOfType<AdsManager>());
		Assert.Same(music, SoundManager.instance.BgSound);
	}

	[Fact]
	public void MusicIsLowInGameplayAndFullInMenus()
	{
		Run("load SplashScene", "load Gameplay");
		// Gameplay lowers the music to 0.15 volume, and the main menu puts it back to 1.
		Assert.Equal(0.15f, SoundManager.instance.BgSound.volume);
		Run("load MainMenu");
		Assert.Equal(1f, SoundManager.instance.BgSound.volume);
	}

	[Fact]
	public void MainMenuStartsLevelsAtOneOnlyWhenUnset()
	{
		Run("load SplashScene", "load MainMenu");
		Assert.Equal(1, Pref("LevelSelected"));
		Assert.Equal(1, Pref("LevelInfo"));
		// The menu fills both level prefs with 1 only when they are empty, so the stored 4 and 6
		// are kept.
		Run("pref LevelSelected 4", "pref LevelInfo 6", "load MainMenu");
		Assert.Equal(4, Pref("LevelSelected"));
		Assert.Equal(6, Pref("LevelInfo"));
	}

	[Fact]
	public void PlayOpensLevelSelection()
	{
		var log = Run("load SplashScene", "load MainMenu", "send MainMenuManager PlayButtonPressed");
		Assert.True(Active("LoadingImage"));
		Assert.Contains("SoundManager plays ButtonClicked", log);
		Run("wait 0.1");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void RateUsAndMoreGamesOpenTheirPages()
	{
		var log = Run("load SplashScene", "load MainMenu", "send MainMenuManager Rateus", "send MainMenuManager MoreGames");
		// With no account flag set, only Rateus opens a page, the store page for
		// Application.identifier. MoreGames opens nothing, so OpenURL appears once.
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + Application.identifier, log);
		Assert.Equal(1, Count(log, "OpenURL"));
		// With both account flags set, MoreGames opens rennoRenAndroidMoreGamesUrl.
		log = Run("set PluginManager isOnMelrofenAccount true", "set PluginManager isOnBravoviaAccount true", "send MainMenuManager MoreGames");
		Assert.EndsWith("OpenURL " + PluginManager.instance.rennoRenAndroidMoreGamesUrl + "\n", log);
		// On IPhonePlayer, Rateus opens the iOS store page built from iosRateusAppId.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.EndsWith("OpenURL https://itunes.apple.com/us/app/id" + PluginManager.instance.iosRateusAppId + "\n", Run("send MainMenuManager Rateus"));
	}

	[Fact]
	public void PurchasesAnswerUnpaidAndGrantNothing()
	{
		var log = Run("load SplashScene", "load MainMenu", "send MainMenuManager NoAds", "send MainMenuManager RestorePurcase",
			"load LevelSelection", "send LevelSelection UnloackLevels", "wait 0.1");
		// Every purchase is answered as unpaid or empty, so no level unlocks, ads stay on and
		// Level_2 stays disabled.
		Assert.Contains("IAPManager: com.example.game.noads not paid", log);
		Assert.Contains("IAPManager: nothing to restore", log);
		Assert.Contains("IAPManager: com.example.game.unlockall not paid", log);
		Assert.Equal(1, Pref("LevelInfo"));
		Assert.Equal(1, Pref("showAds"));
		Assert.False(Get<Button>("Level_2").interactable);
	}

	[Fact]
	public void LeaderboardAndRewardVideoReachTheirServices()
	{
		var log = Run("load SplashScene", "load MainMenu", "send MainMenuManager LeaderBoard", "send MainMenuManager RewardVideo");
		Assert.Contains("Game Center: show leaderboard", log);
		Assert.Contains("PluginManager: reward video asked", log);
	}

	[Fact]
	public void AdsShowOnlyWhileShowAdsIsOne()
	{
		// A showAds of 0 stored before the splash survives it, since the splash fills the pref
		// with 1 only when it is empty. With showAds at 0, pausing prints the failure message and
		// asks for no ad.
		var log = Run("pref showAds 0", "load SplashScene", "load Gameplay", "send GamePlayUi PausePressed");
		Assert.Equal(0, Pref("showAds"));
		Assert.Contains("**Ad Calling Failed Due To Personal Reasons**", log);
		Assert.DoesNotContain("PluginManager: ad", log);
		Assert.Contains("PluginManager: ad 3 asked", Run("pref showAds 1", "send GamePlayUi PausePressed"));
	}

	[Fact]
	public void LevelSelectionEnablesTheLevelsReached()
	{
		// LevelInfo 3 enables the buttons up to Level_3 and no further.
		Run("load SplashScene", "pref LevelInfo 3", "load LevelSelection");
		Assert.True(Get<Button>("Level_3").interactable);
		Assert.False(Get<Button>("Level_4").interactable);
	}

	[Fact]
	public void SelectingALevelStartsItAndBackReturnsToTheMenu()
	{
		Run("load SplashScene", "load LevelSelection", "send LevelSelection Select_Level 4", "wait 0.1");
		Assert.Equal(4, Pref("LevelSelected"));
		Assert.Equal("Gameplay", Application.loadedLevelName);
		var log = Run("load LevelSelection", "send LevelSelection BackPressed", "wait 0.1");
		// Going back from level selection asks for ad 1 before the menu loads.
		Assert.Contains("PluginManager: ad 1 asked", log);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(5, true, 27)]
	[InlineData(8, true, 0)]
	[InlineData(2, false, 0)]
	public void GameplayStartsTheSelectedLevelWithItsControls(int level, bool car, float door)
	{
		Play(level);
		Run("wait 0.5");
		Assert.True(Active("Level" + level));
		// Checks that another level stays hidden: Level1 when level 2 is selected, Level2
		// otherwise.
		Assert.False(Active("Level" + (level == 2 ? 1 : 2)));
		Assert.Equal(car, Active("RccControls"));
		Assert.Equal(!car, Active("tpcControls"));
		Assert.Equal(door, Obj("UpDoor").transform.position.z);
		Assert.True(Active("ObjectiveImage"));
	}

	[Fact]
	public void CompletedTasksMoveToTheNextPathAndTheLastCompletesTheLevel()
	{
		Play(3);
		Assert.Equal("Level 3: first task", Get<Text>("ObjectiveText").text);
		// Finishing the first task hides its path, objects and bar, then shows the second path
		// with a new objective text. The second task completes the level.
		Run("enter Player Finish", "wait 0.1", "send TaskCompleteBar TaskCompleted", "wait 0.1");
		Assert.False(Active("Level3_Path1") || Active("Level3_Objects1") || Active("TaskCompleteBar"));
		Assert.True(Active("Level3_Path2") && Active("Level3_Objects2"));
		Assert.Equal("Level 3: second task", Get<Text>("ObjectiveText").text);
		Assert.Contains("SoundManager plays LevelComplete", Run("exit Player Finish", "enter Player Finish", "send TaskCompleteBar TaskCompleted"));
	}

	[Fact]
	public void PlayerTriggersShowTheBarAndOpenDoors()
	{
		Play(1);
		Run("enter Player Finish");
		Assert.True(Active("TaskCompleteBar"));
		Run("exit Player Finish");
		Assert.False(Active("TaskCompleteBar"));
		// None of these triggers shows the bar. After 5.5 s, UpDoor stands at z 27 and the mall
		// doors at x 0 and x 5.
		Run("enter Player Footpair", "enter Player MallDoor", "enter Player MallDoor2", "enter Player GarageDoor", "wait 5.5");
		Assert.Equal(27, Obj("UpDoor").transform.position.z);
		Assert.Equal(0, Obj("MallDoor").transform.position.x);
		Assert.Equal(5, Obj("MallDoor2").transform.position.x);
		Assert.False(Active("TaskCompleteBar"));
	}

	[Fact]
	public void CountdownShowsTwoDigitSecondsAndFailsOnceAtTheEnd()
	{
		Play(1);
		// Seconds are padded to two digits. After 49.4 s the display reads 01 : 10, and one second
		// later 01 : 09.
		Assert.Equal("01 : 59", Get<Text>("TimerText").text);
		Run("wait 49.4");
		Assert.Equal("01 : 10", Get<Text>("TimerText").text);
		Run("wait 1");
		Assert.Equal("01 : 09", Get<Text>("TimerText").text);
		// After 118.5 s in all the display reads 00 : 00. Because Run returns the log of the whole
		// test, a count of 1 shows the fail sound plays once even though frames continue after
		// zero.
		var log = Run("wait 68.1");
		Assert.Equal("00 : 00", Get<Text>("TimerText").text);
		Assert.True(Active("LevelFailImage"));
		Assert.Equal(1, Count(log, "SoundManager plays LevelFail"));
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelAndShowsThePanelASecondLater()
	{
		Play(1);
		var log = CompleteLevel();
		Assert.Contains("SoundManager plays LevelComplete", log);
		Assert.Equal(2, Pref("LevelInfo"));
		// The complete panel appears between 0.9 and 1.1 s after the second task. It comes with
		// time stopped, ad 2 asked and the play time added to finalScore.
		Run("wait 0.9");
		Assert.False(Active("LevelCompleteImage"));
		log = Run("wait 0.2");
		Assert.True(Active("LevelCompleteImage"));
		Assert.True(Time.timeScale < 0.001f);
		Assert.Contains("PluginManager: ad 2 asked", log);
		Assert.True(PlayerPrefs.GetFloat("finalScore") > 1);
	}

	[Fact]
	public void ReplayingAnEarlierLevelUnlocksNothing()
	{
		// LevelInfo 3 is already past level 1, so finishing level 1 leaves it at 3.
		Play(1, 3);
		CompleteLevel();
		Assert.Equal(3, Pref("LevelInfo"));
	}

	[Fact]
	public void LevelFailShowsThePanelAtOnceAndSubmitsThePlayTime()
	{
		Play(1);
		// Setting the clock to 0.2 s left lets it run out within the 0.3 s wait. The fail panel
		// then shows at once, unlike the delayed complete panel.
		var log = Run("wait 1", "set TimeManager Minute 0", "set TimeManager Seconds 0.2", "wait 0.3");
		Assert.True(Active("LevelFailImage"));
		Assert.True(Time.timeScale < 0.001f);
		Assert.Contains("SoundManager plays LevelFail", log);
		Assert.Contains("PluginManager: ad 2 asked", log);
		Assert.Contains("Game Center: submit score", log);
	}

	[Fact]
	public void PauseResumeAndOkButtons()
	{
		Play(1);
		// OkPressed closes the objective and leaves time running at scale 1.
		Run("send GamePlayUi OkPressed");
		Assert.False(Active("ObjectiveImage"));
		Assert.Equal(1, Time.timeScale);
		var log = Run("send GamePlayUi PausePressed");
		Assert.Contains("PluginManager: ad 3 asked", log);
		Assert.Contains("SoundManager plays ButtonClicked", log);
		Assert.True(Active("PauseImage"));
		Assert.True(Time.timeScale < 0.001f);
		Run("send GamePlayUi ResumePressed");
		Assert.False(Active("PauseImage"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RestartNextAndHomeButtons()
	{
		Play(9);
		var ui = Object.FindObjectOfType<GamePlayUi>();
		Run("send GamePlayUi RestartPressed", "wait 0.1");
		Assert.True(ui == null && Object.FindObjectOfType<GamePlayUi>() != null);
		// From level 9, Next starts level 10. Next at level 10 keeps LevelSelected at 10 and
		// returns to the main menu.
		Run("send GamePlayUi NextPressed", "wait 0.1");
		Assert.Equal(10, Pref("LevelSelected"));
		Assert.True(Active("Level10"));
		Run("send GamePlayUi NextPressed", "wait 0.1");
		Assert.Equal(10, Pref("LevelSelected"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		var log = Run("load Gameplay", "send GamePlayUi HomePressed", "wait 0.1");
		Assert.Contains("PluginManager: ad 1 asked", log);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MomTaskPlaysItsHandOverForThePlayerOnly()
	{
		Play(1);
		// Footpair entering the trigger does nothing, even after 3 s; only Player starts the
		// hand-over.
		Run("enter Footpair MomTask", "wait 3");
		Assert.False(Active("Dialoguebox"));
		Run("enter Player MomTask");
		Assert.True(Active("Dialoguebox") && !Active("Footpair"));
		// Times add up from the Player's entry: the collider is off by 0.75 s, the item is hidden
		// and the fade shown by 2.25 s, the hand-over is done and the second dialogue shown by
		// 3.25 s, and that dialogue is gone by 5.25 s.
		Run("wait 0.75");
		Assert.False(Get<BoxCollider>("MomTask").enabled);
		Run("wait 1.5");
		Assert.True(!Active("ItemTopick") && Active("fadein"));
		Run("wait 1");
		Assert.True(!Active("fadein") && Active("Footpair1") && !Active("Dialoguebox") && Active("Handover_item"));
		Assert.True(!Active("tpcControls") && Active("Dialoguebox1"));
		Run("wait 2");
		Assert.False(Active("Dialoguebox1"));
	}

	[Fact]
	public void MomTask1SwapsTheItems()
	{
		Play(1);
		// The collider is off by 0.75 s while Itemtohide still shows. By 2.25 s the items have
		// swapped.
		Run("enter Player MomTask1", "wait 0.75");
		Assert.False(Get<BoxCollider>("MomTask1").enabled);
		Assert.True(Active("Itemtohide"));
		Run("wait 1.5");
		Assert.True(!Active("Itemtohide") && Active("MomTask1_Footpair") && Active("Itemtoshow"));
	}

	[Fact]
	public void AtmPanelShowsForSixSeconds()
	{
		Play(1);
		// The panel still shows at 5.9 s and is gone by 6.1 s.
		Run("enter Player ATM", "wait 5.9");
		Assert.True(Active("atmpanel"));
		Run("wait 0.2");
		Assert.False(Active("atmpanel"));
	}

	[Fact]
	public void AutomaticDoorAnimatesForFourSeconds()
	{
		Play(1);
		// The animator is on at 3.9 s and off by 4.1 s.
		Run("enter Player AutomaticDoor", "wait 3.9");
		Assert.True(Get<Animator>("AutomaticDoor").enabled);
		Run("wait 0.2");
		Assert.False(Get<Animator>("AutomaticDoor").enabled);
	}

	[Fact]
	public void AnimationEventsHideAndRebind()
	{
		Play(1);
		// hideIt hides its own object, and Rebined_Anime leaves the animator disabled.
		Run("send hideAfterAnim hideIt", "send Animation_Rebined Rebined_Anime");
		Assert.False(Active("hideAfterAnim"));
		Assert.False(Get<Animator>("Animation_Rebined").enabled);
	}

	[Theory]
	[InlineData(900, "rookie 100% completed=True", "enthusiast 50% completed=False")]
	[InlineData(18000, "lover 100% completed=True", "addict 100% completed=True")]
	public void PlayTimeAddsToTheSavedTotalAndSubmitsOnce(float saved, string first, string second)
	{
		PlayerPrefs.SetFloat("finalScore", saved);
		Play(1);
		// The waits add 2 + 0.1 + 1.5 = 3.6 s of play, so finalScore must grow by between 3 and 4
		// over the saved value. first and second are the achievement lines expected for that new
		// total.
		var log = Run("wait 2") + CompleteLevel() + Run("wait 1.5");
		Assert.InRange(PlayerPrefs.GetFloat("finalScore"), saved + 3, saved + 4);
		Assert.Equal(1, Count(log, "Game Center: submit score"));
		Assert.Contains(first, log);
		Assert.Contains(second, log);
	}

	[Fact]
	public void GameCenterSignsInAndLogsTheCallbacks()
	{
		var log = Run("load SplashScene", "load MainMenu", "wait 0.6", "send GameCenterUserAuth ShowLeaderboard");
		Assert.Contains("Game Center: sign-in asked", log);
		Assert.Contains("Game Center: show leaderboard playtime.leaderboard", log);
		KTGameCenter.SharedCenter().SubmitFloatScore(5, 0, "playtime.leaderboard");
		KTGameCenter.SharedCenter().SubmitAchievement(100, "playtime.rookie", true);
		// Run with no commands runs nothing and only returns the log, so these two lines were
		// printed by the two calls themselves.
		log = Run();
		Assert.Contains("score submitted with id playtime.leaderboard and error= nobody is signed in", log);
		Assert.Contains("achievement submitted with id playtime.rookie and error= nobody is signed in", log);
	}
}
