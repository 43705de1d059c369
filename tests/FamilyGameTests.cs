using UnityEngine;
using Xunit;

public class FamilyGameTests : GameTest
{
	[Fact]
	public void SplashPlaysMusicKeepsTheManagersAndOpensTheMainMenu()
	{
		Run("load SplashScene");
		var music = SoundManager.instance.BgSound;
		Assert.True(music.isPlaying);
		Assert.Equal(1, Pref("showAds"));
		Run("wait 4.9");
		Assert.Equal("SplashScene", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(Obj("SoundManager") && Obj("AdsManager") && Obj("PluginManager") && Obj("IAPManager"));
		Run("load SplashScene");
		Assert.Single(Object.FindObjectsOfType<SoundManager>());
		Assert.Single(Object.FindObjectsOfType<AdsManager>());
		Assert.Same(music, SoundManager.instance.BgSound);
	}

	[Fact]
	public void MainMenuStartsLevelsAtOneOnlyWhenUnset()
	{
		Run("load SplashScene", "load MainMenu");
		Assert.Equal(1, Pref("LevelSelected"));
		Assert.Equal(1, Pref("LevelInfo"));
		Run("pref LevelSelected 4", "pref LevelInfo 6", "load MainMenu");
		Assert.Equal(4, Pref("LevelSelected"));
		Assert.Equal(6, Pref("LevelInfo"));
	}
}
