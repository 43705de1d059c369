/*
 * Drives the ship game's menu scene (MM) and level scene (Game) through typed commands. It checks
 * level unlocking, panels, parking, the countdown, the on-foot fighting level, sounds and scene
 * changes. Selectedlevel is zero-based, so level 0 shows Level1, and SelectedCar 1 picks Ship2.
 * Unlocked_levels counts the levels open beyond the first, so 1 enables Level_2. Objective panels
 * stop time until OBjectiveOK, and the completed panel follows about a second after a win.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShipGameTests : GameTest
{
	/// <summary>
	/// unlocked defaults to 0, which leaves only the first level open.
	/// </summary>
	void Play(int level, int unlocked = 0)
	{
		Run("load MM", "pref SelectedCar 1", "pref Selectedlevel " + level, "pref Unlocked_levels " + unlocked, "load Game");
	}

	static AudioSource Sound(string name) { return Get<AudioSource>(name); }

	[Fact]
	public void MenuEnablesTheUnlockedLevelsOnly()
	{
		Run("pref Unlocked_levels 1", "load MM");
		Assert.True(Get<Button>("Level_2").interactable);
		Assert.False(Get<Button>("Level_3").interactable);
		// A larger value, 7, still enables Level_3 and must print no exception.
		var log = Run("pref Unlocked_levels 7", "load MM");
		Assert.True(Get<Button>("Level_3").interactable);
		Assert.DoesNotContain("Exception", log);
	}

	[Fact]
	public void PlayAndBackSwitchThePanels()
	{
		Run("load MM", "send MainMenuScript Play_Button");
		Assert.True(Active("LevelSelectionPanal") && !Active("MainMenuPanal") && Sound("ButtonSound").isPlaying);
		Run("send MainMenuScript Back_Button_LevelSelection_To_Menu");
		Assert.True(!Active("LevelSelectionPanal") && Active("MainMenuPanal"));
	}

	[Fact]
	public void LevelButtonsOpenCarSelectionAndLinksOpenTheirPages()
	{
		Run("load MM", "send MainMenuScript Level_selection 2");
		Assert.True(Active("Loading"));
		Assert.Equal(2, Pref("Selectedlevel"));
		var log = Run("load MM", "send MainMenuScript PrivacyPolicy", "send MainMenuScript RateUs",
			"set PluginManager isOnGarmerenAccount true", "send MainMenuScript More");
		Assert.Contains("OpenURL http://www.telribex.com/privacy.html", log);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", log);
		Assert.Contains("OpenURL " + PluginManager.instance.garmerenAndroidMoreGamesUrl, log);
		// Choosing a level shows Loading and stores the level at once; CarSelection loads 0.1 s
		// later.
		Run("send MainMenuScript Level_selection 2", "wait 0.1");
		Assert.Equal("CarSelection", Application.loadedLevelName);
	}

	[Fact]
	public void ShipLevelStartsAtItsSpawnWithTheObjective()
	{
		Play(0);
		var ship = Obj("Ship2");
		Assert.True(ship.activeSelf && !Active("Ship1") && Active("Level1") && Active("Level1_ParkingPoint1"));
		Assert.Equal(Obj("Level1_Spawn1").transform.position, ship.transform.position);
		// The camera starts 10 units behind the ship on z.
		Assert.Equal(ship.transform.position.z - 10, Obj("shipCamera").transform.position.z);
		Assert.Same(ship, bl_MiniMap.instance.m_Target);
		Assert.Same(ship.transform, bl_MMCompass.instance.Target);
		Assert.True(Active("ObjectivePanal"));
		Assert.Equal("Level1: park at point 1", Get<Text>("ObjectiveText").text);
		Assert.True(Time.timeScale < 0.001f);
		Run("send GameManager OBjectiveOK");
		Assert.True(Time.timeScale == 1 && Active("GamePlayPanal") && !Active("ObjectivePanal"));
		// When hidden by hand, the gameplay panel is active again within 1.1 s.
		Obj("GamePlayPanal").SetActive(false);
		Run("wait 1.1");
		Assert.True(Active("GamePlayPanal"));
	}

	[Fact]
	public void ParkingInEachPointInTurnCompletesTheLevel()
	{
		Play(0);
		// After 2.5 s on point 1 the park image is about half drained, and parking finishes by 6.1
		// s. Point 2 and its objective then follow, with the ship respawned at Level1_Spawn2 and
		// time stopped.
		Run("send GameManager OBjectiveOK", "enter Ship2 Level1_ParkingPoint1", "wait 2.5");
		Assert.InRange(Get<Image>("ParkImage").fillAmount, 0.45f, 0.55f);
		Run("wait 3.6", "exit Ship2 Level1_ParkingPoint1");
		Assert.False(Active("Level1_ParkingPoint1"));
		Assert.True(Active("Level1_ParkingPoint2") && Active("ObjectivePanal"));
		Assert.Equal("Level1: park at point 2", Get<Text>("ObjectiveText").text);
		Assert.Equal(Obj("Level1_Spawn2").transform.position, Obj("Ship2").transform.position);
		Assert.True(Time.timeScale < 0.001f);
		Run("send GameManager OBjectiveOK", "enter Ship2 Level1_ParkingPoint2", "wait 6.1");
		// Parking at the last point unlocks the next level at once, and the completed panel shows
		// within 1.1 s.
		Assert.Equal(1, Pref("Unlocked_levels"));
		Run("wait 1.1");
		Assert.True(Active("LevelCompletedPanal"));
	}

	[Fact]
	public void OnlyAShipDrainsTheParkImageAndLeavingResetsIt()
	{
		Play(0);
		// A non-ship object on the point shows no park image. A ship that leaves early refills the
		// image to 1 and hides it.
		Run("send GameManager OBjectiveOK", "enter ShipControlManager Level1_ParkingPoint1", "wait 2");
		Assert.False(Active("ParkImage"));
		Run("enter Ship2 Level1_ParkingPoint1", "wait 2", "exit Ship2 Level1_ParkingPoint1");
		Assert.Equal(1, Get<Image>("ParkImage").fillAmount);
		Assert.False(Active("ParkImage"));
	}

	[Fact]
	public void CountdownRunsOutToTheFailDialog()
	{
		Play(1);
		Run("send GameManager OBjectiveOK", "wait 59.9");
		// With 0.1 s left the display still reads 00 : 01, so the shown seconds round up. The fail
		// panel comes a second after zero.
		Assert.Equal("00 : 01", Get<Text>("TimeText").text);
		Run("wait 0.1");
		Assert.Equal("00 : 00", Get<Text>("TimeText").text);
		Assert.False(Active("GamePlayPanal") || Active("LevelFailedPanal"));
		Run("wait 1");
		Assert.True(Active("LevelFailedPanal"));
		Assert.True(Time.timeScale < 0.001f);
	}

	[Fact]
	public void FightingLevelSwapsToThirdPersonAndCompletesWhenTheEnemiesAreDead()
	{
		// Level index 2 is the fighting level: the ship and its camera are hidden, and the
		// third-person player starts at Level3_Spawn1 with its own controls and the minimap
		// following it.
		Play(2, 2);
		Assert.True(!Active("Ship2") && !Active("shipCamera") && Active("ThirdPerson") && Active("ThirdPersonCamera"));
		Assert.True(Active("ThirdPersonControls") && !Active("ShipControls"));
		Assert.Equal(Obj("Level3_Spawn1").transform.position, Obj("ThirdPerson").transform.position);
		Assert.Same(Obj("ThirdPerson"), bl_MiniMap.instance.m_Target);
		// One EnemyDead is not enough. The second hides the gameplay panel and raises
		// Unlocked_levels from 2 to 3, and the panel shows 1.1 s later.
		Run("send GameManager OBjectiveOK", "wait 1.1", "send GameManager EnemyDead", "wait 1.1");
		Assert.False(Active("LevelCompletedPanal"));
		Run("send GameManager EnemyDead");
		Assert.False(Active("GamePlayPanal"));
		Assert.Equal(3, Pref("Unlocked_levels"));
		Run("wait 1.1");
		Assert.True(Active("LevelCompletedPanal"));
		Assert.True(Time.timeScale < 0.001f);
	}

	[Fact]
	public void FinishingAnEarlierLevelUnlocksNothing()
	{
		// Unlocked_levels 5 is already past level index 2, so the win leaves it at 5.
		Play(2, 5);
		Run("send GameManager EnemyDead", "send GameManager EnemyDead");
		Assert.Equal(5, Pref("Unlocked_levels"));
	}

	[Fact]
	public void PauseAndResumeSilenceAndRestoreTheSounds()
	{
		Play(0);
		Sound("LevelFailSound").Play();
		// A source that was playing before the pause, on an object of its own, must play again
		// after Resume, while a source never played must stay silent.
		var music = new GameObject("Music").AddComponent<AudioSource>();
		music.Play();
		var idle = new GameObject("Horn").AddComponent<AudioSource>();
		var log = Run("send GameManager OBjectiveOK", "send GameManager Pause_Button");
		Assert.Contains("PluginManager: ad 3 asked", log);
		Assert.True(Active("PausePanal") && Time.timeScale < 0.001f);
		// Pausing leaves only the button click playing; the level fail sound is stopped.
		Assert.True(Sound("ButtonSound").isPlaying && !Sound("LevelFailSound").isPlaying && !Sound("LevelCompleteSound").isPlaying);
		Run("send GameManager Resume_Button");
		Assert.True(!Active("PausePanal") && Time.timeScale == 1);
		Assert.True(Sound("ButtonSound").isPlaying && !Sound("LevelFailSound").isPlaying);
		Assert.True(music.isPlaying && !idle.isPlaying);
	}

	[Fact]
	public void RestartNextAndHomeLoadTheirScenes()
	{
		Play(1);
		var manager = GameManager.instance;
		Run("send GameManager Restart_Button", "wait 0.1");
		Assert.True(manager == null && GameManager.instance != null);
		Run("send GameManager NextLevel_Button", "wait 0.1");
		// NextLevel from level index 1 stores 2 and shows Level3. From index 2, NextLevel returns
		// to the menu.
		Assert.Equal(2, Pref("Selectedlevel"));
		Assert.True(Active("Level3"));
		Run("send GameManager NextLevel_Button", "wait 0.1");
		Assert.Equal("MM", Application.loadedLevelName);
		Assert.Equal(-1, Pref("Unlocked_levels"));
		// Home asks for ad 1 before returning to MM.
		var log = Run("pref Selectedlevel 0", "load Game", "send GameManager Home_Button", "wait 0.1");
		Assert.Contains("PluginManager: ad 1 asked", log);
		Assert.Equal("MM", Application.loadedLevelName);
	}

	[Fact]
	public void ShipButtonsAreHeldFromDownToUp()
	{
		Play(0);
		var controls = ShipControlManager.instance;
		// Each flag stays true from its Down message until the matching Up message.
		Run("send ShipControlManager leftButtonDown", "send ShipControlManager righttButtonDown", "send ShipControlManager RacettButtonDown");
		Assert.True(controls.leftPressed && controls.RightPressed && controls.RacePressed);
		Run("send ShipControlManager leftButtonUp", "send ShipControlManager rightButtonUp", "send ShipControlManager RaceButtonUp");
		Assert.False(controls.leftPressed || controls.RightPressed || controls.RacePressed);
	}
}
