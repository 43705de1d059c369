/*
 * Keeps one sound object alive across scenes, which starts the background music in the splash
 * scene, lowers its volume in later scenes and plays one-shot click, win and fail effects.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {


	public static SoundManager instance = null;
	public AudioSource BgSound;
	public AudioClip ButtonClickedSound;
	public AudioClip LevelCOmpleteSound;
	public AudioClip LevelFailSound;
	
	void Awake() {
		if (instance == null) { 
			 
			instance = this; 
			 
			DontDestroyOnLoad(gameObject); 
		} 
		else 
		{ 
			 
			Destroy(gameObject); 
		} 

		if (Application.loadedLevelName == "SplashScene") {
			BgSound.Play();
		}
	}
	void OnLevelWasLoaded(int level)
	{
		// Scenes with build index 0 to 2 keep the music at full volume, and index 3 or above drops
		// it to 0.15.
		if (level>2) {
			BgSound.volume = 0.15f;
		}
		else
		{
			BgSound.volume = 1f;
		}
	}

	public void OnButtonPressedSound()
	{
		GetComponent<AudioSource>().PlayOneShot(ButtonClickedSound);
	}
	public void OnLevelComplete()
	{
		GetComponent<AudioSource>().PlayOneShot(LevelCOmpleteSound);
	}
	public void OnLevelFail()
	{
		GetComponent<AudioSource>().PlayOneShot(LevelFailSound);
	}
}
