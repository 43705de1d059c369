/*
 * Sets up saved progress on first launch and handles the main menu buttons, playing the click
 * sound on every press and passing the action on to level selection, rating, more games,
 * purchases, restore, the leaderboard or a reward video.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class MainMenuManager : MonoBehaviour {
	
	public Image LoadingImage;
	IEnumerator Start () {
		// PlayerPrefs.GetInt returns 0 for a missing key, so on first run both the selected level
		// and the unlocked count start at 1, which leaves only Level_1 enabled in level selection.
		if (PlayerPrefs.GetInt("LevelSelected") == 0) {
			PlayerPrefs.SetInt("LevelSelected", 1);
		}
		if (PlayerPrefs.GetInt("LevelInfo") == 0) {
			PlayerPrefs.SetInt("LevelInfo", 1);
		}
		yield return new WaitForSeconds(1.0f);
	}
	
	
	void Update () {
		
	}
	
	public void PlayButtonPressed()
	{
		SceneManager.LoadScene ("LevelSelection");
		LoadingImage.gameObject.SetActive (true);
		SoundManager.instance.OnButtonPressedSound ();
	}
	
	public void Rateus()
	{
		SoundManager.instance.OnButtonPressedSound ();
		AdsManager.instance.RateUs ();
	}
	public void MoreGames()
	{
		SoundManager.instance.OnButtonPressedSound ();
		AdsManager.instance.MoreGames ();
	}
	public void NoAds()
	{
		SoundManager.instance.OnButtonPressedSound ();
		IAPManager.instance.BuyThisProduct (IAPManager.instance.nonConsumableProduct[0]);
	}
	
	public void RestorePurcase()
	{
		SoundManager.instance.OnButtonPressedSound ();
		IAPManager.instance.RestorePurchases ();

	}

	public void LeaderBoard()
	{
		SoundManager.instance.OnButtonPressedSound ();
				
		FindObjectOfType<KTGameCenter>().ShowLeaderboard(null);
	}

	public void RewardVideo()
	{
		SoundManager.instance.OnButtonPressedSound ();

		PluginManager.instance.ShowRewardVideo();

	}
}
