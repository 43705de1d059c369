/*
 * Drives the drift game's gameplay scene through typed commands and checks its timer, score goal,
 * car setup, pause buttons and level flow. Each test stores the chosen car and loads Game_Play,
 * then issues wait, set and send commands and reads object state, prefs and the printed log. Car
 * pref 1 selects the second car, Car2, which the camera follows.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DriftGameTests : GameTest
{
	GamePlayManager Play()
	{
		Run("pref car 1", "load Game_Play");
		return Object.FindObjectOfType<GamePlayManager>();
	}

	static string Timer() { return Get<Text>("TimerText").text; }

	[Fact]
	public void StartShowsTheObjectiveAndTheChosenCar()
	{
		Assert.Contains("RCC controller 0", Run("pref car 1", "load Game_Play"));
		Assert.True(Active("Objective_Screen") && Active("Car2") && !Active("Car1"));
		Assert.Same(Obj("Car2").transform, Get<RCC_Camera>("RccCameraObject").playerCar);
	}

	[Fact]
	public void TimerCountsDownAndTheScoreCompletesTheLevelAtOnce()
	{
		Play();
		// "1:4.9" is one minute and 4.9 seconds, so the countdown starts just under 65 s. About
		// 5.5 s later roughly 59.4 s remain, shown as "0:59.".
		Assert.StartsWith("1:4.9", Timer());
		Run("wait 5.5");
		Assert.StartsWith("0:59.", Timer());
		// A TotalPoints of 1000 completes the level within one short wait and is then reset to 0.
		// Once the level is complete, running the clock out no longer fails it.
		Run("set TimerGamePlay TotalPoints 1000", "wait 0.02");
		Assert.True(Active("LevelComplete") && !Active("LevelFailed"));
		Assert.Equal(0, Get<TimerGamePlay>("TimerGamePlay").TotalPoints);
		Run("wait 60");
		Assert.False(Active("LevelFailed"));
	}

	[Fact]
	public void TimeRunningOutFailsTheLevelUnlessTheScoreIsReached()
	{
		Play();
		// 999 is one short of the goal, so the level fails when the clock empties: not by 64.9 s
		// but by 65.9 s. Exactly one "Level Failed" line is logged, and reaching the goal
		// afterwards does not complete the level.
		Run("set TimerGamePlay TotalPoints 999", "wait 64.9");
		Assert.False(Active("LevelFailed"));
		var log = Run("wait 1");
		Assert.Equal("0:0", Timer());
		Assert.True(Active("LevelFailed") && !Active("LevelComplete"));
		Assert.Single(log.Split('\n'), line => line.StartsWith("Level Failed"));
		Run("set TimerGamePlay TotalPoints 1000", "wait 0.02");
		Assert.False(Active("LevelComplete"));
	}

	[Fact]
	public void LostPointsAndTheHandBrakeReachTheCar()
	{
		Play();
		Run("set Car2 CurrentDriftPointsCunter 420", "send GamePlayManager Points_Lost_Function", "send GamePlayManager Hand_Brake_Button");
		Assert.Equal(0, Get<RCC_CarControllerV3>("Car2").CurrentDriftPointsCunter);
		Assert.True(Get<Animator>("Points_Lost_Message").enabled);
		Assert.Equal(3000, Get<RCC_WheelCollider>("Car2").brakeTorque);
	}

	[Fact]
	public void PauseResumeRestartAndHome()
	{
		var game = Play();
		Run("send GamePlayManager Pause_Button");
		Assert.True(Active("LevelResume") && Time.timeScale < 0.001f);
		Run("send GamePlayManager Resume_Button");
		Assert.True(!Active("LevelResume") && Time.timeScale == 1);
		Run("send GamePlayManager Restart_Button");
		Assert.True(Active("Loading_Image"));
		Run("wait 0.1");
		// The manager found before Restart compares equal to null after the reload, which shows
		// the scene was built anew.
		Assert.True(game == null && Application.loadedLevelName == "Game_Play");
		Run("send GamePlayManager Home", "wait 0.1");
		Assert.Equal("Main_Scene", Application.loadedLevelName);
	}

	[Fact]
	public void NextLevelReloadsUntilTheThirdThenMovesToTheSecondMap()
	{
		// Simulator is set first, so the last assertion shows that reaching the second map
		// switches the behavior to SemiArcade, while reloads on the first map keep it.
		RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.Simulator;
		var game = Play();
		Run("send GamePlayManager Next_Level", "wait 0.1");
		Assert.True(game == null && Application.loadedLevelName == "Game_Play");
		Assert.Equal(1, Pref("level1"));
		Run("send GamePlayManager Next_Level", "wait 0.1");
		Assert.Equal("Game_Play", Application.loadedLevelName);
		Assert.Equal(RCC_Settings.BehaviorType.Simulator, RCC_Settings.instance.behaviorType);
		Run("send GamePlayManager Next_Level", "wait 0.1");
		Assert.Equal("Game_Play_2", Application.loadedLevelName);
		Assert.Equal(3, Pref("Level_Selected"));
		Assert.Equal(RCC_Settings.BehaviorType.SemiArcade, RCC_Settings.instance.behaviorType);
	}
}
