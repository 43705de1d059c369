/*
 * Enables level buttons up to the saved progress and handles presses: a chosen level is saved
 * before gameplay loads, back requests ads and opens the main menu, and unlock starts a purchase.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

	public Image LoadingImage;
	public void Start()
	{
		// Runs from 1 to LevelInfo inclusive, so a stored value of 3 enables Level_1 through
		// Level_3, and 0 enables none.
		for (int i = 1; i <= PlayerPrefs.GetInt ("LevelInfo"); i++) 
		{
			GameObject.Find ("Level_" + i).GetComponent<Button> ().interactable = true;
		}	
	}



	// Update is called once per frame
	void Update () {
	
	}

	public void Select_Level(int lvl)
	{
		PlayerPrefs.SetInt ("LevelSelected", lvl);
		SceneManager.LoadScene ("Gameplay");
		LoadingImage.gameObject.SetActive (true);
		SoundManager.instance.OnButtonPressedSound ();

	}

	public void BackPressed()
	{
		LoadingImage.gameObject.SetActive (true);
		AdsManager.instance.ShowThisSceneAds (1);
		SceneManager.LoadScene ("MainMenu");
		SoundManager.instance.OnButtonPressedSound ();

	}

	public void UnloackLevels()
	{
		IAPManager.instance.BuyThisProduct (IAPManager.instance.nonConsumableProduct [1]);
		SoundManager.instance.OnButtonPressedSound ();

	}
}
