// One builder a scene, in build order: the plainest contents that let the scripts' jobs run, with the
// fields set as a Unity scene would after deserialising (placeholder texts, blank clips and images).
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("SplashScene", SplashScene);
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("LevelSelection", null);
		Engine.AddScene("Gameplay", null);
		Engine.AddScene("MM", null);
		Engine.AddScene("CarSelection", null);
		Engine.AddScene("Game", null);
		Engine.AddScene("Main_Scene", null);
		Engine.AddScene("Game_Play", null);
		Engine.AddScene("Game_Play_2", null);
	}

	static GameObject Obj(string name, bool active = true, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, bool active = true) where T : Component, new()
	{
		return Obj(name, active).AddComponent<T>();
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static void SplashScene()
	{
		Add<SplashManager>("SplashManager");
		var sound = Add<SoundManager>("SoundManager");
		sound.gameObject.AddComponent<AudioSource>();
		sound.BgSound = sound.gameObject.AddComponent<AudioSource>();
		sound.ButtonClickedSound = Clip("ButtonClicked");
		sound.LevelCOmpleteSound = Clip("LevelComplete");
		sound.LevelFailSound = Clip("LevelFail");
		Add<AdsManager>("AdsManager");
		var plugins = Add<PluginManager>("PluginManager");
		plugins.iosRateusAppId = "000000000";
		plugins.valvivanGalnonoUrl = "https://example.com/valvivan";
		plugins.quarevioAndroidMoreGamesUrl = "https://example.com/quarevio/android";
		plugins.solroniaGallanexUrl = "https://example.com/solronia";
		plugins.mitatorAndroidMoreGamesUrl = "https://example.com/mitator/android";
		plugins.rennoRenUrl = "https://example.com/rennoren";
		plugins.rennoRenAndroidMoreGamesUrl = "https://example.com/rennoren/android";
		plugins.garmerenUrl = "https://example.com/garmeren";
		plugins.garmerenAndroidMoreGamesUrl = "https://example.com/garmeren/android";
		plugins.melrofenUrl = "https://example.com/melrofen";
		plugins.melrofenAndroidMoreGamesUrl = "https://example.com/melrofen/android";
		Add<IAPManager>("IAPManager").nonConsumableProduct = new[] { "com.example.game.noads", "com.example.game.unlockall" };
	}

	static void MainMenu()
	{
		Add<MainMenuManager>("MainMenuManager").LoadingImage = Add<Image>("LoadingImage", false);
		Add<GameCenterUserAuth>("GameCenterUserAuth").leaderBoardId = "playtime.leaderboard";
	}
}
