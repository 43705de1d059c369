/*
 * Keeps one persistent object that forwards ad requests to PluginManager.instance and opens store
 * pages. The first copy to wake becomes instance and survives scene loads, while later copies
 * destroy themselves. Scene ads depend on a showAds PlayerPrefs flag that is seeded to 1. Rewarded
 * video and banner calls pass straight through with no check.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour 
{
	private string rateUs;
	public static AdsManager instance = null;

	void Awake()
	{
		if(instance == null)
		{
			instance = this;

			// Seeds the flag only on first run, so a value already stored, such as 0, is kept
			// across launches.
			if(!PlayerPrefs.HasKey("showAds"))
			{
				PlayerPrefs.SetInt ("showAds", 1);
			}

			DontDestroyOnLoad (gameObject);
		}
		else 
		{
			// A duplicate that arrives with a newly loaded scene is removed, so the first instance
			// stays the only one.
			Destroy (gameObject);
		}
	}

	public void ShowThisSceneAds(int sceneID)
	{
		// Any value other than 1, including 0, suppresses the ad and only logs the message.
		if(PlayerPrefs.GetInt("showAds") == 1)
		{
			PluginManager.instance.ShowAds (sceneID);
		}
		else
		{
			Debug.Log ("**Ad Calling Failed Due To Personal Reasons**");	
		}
	}
	public void ShowRewardedVideo()
	{
		PluginManager.instance.ShowRewardVideo ();
	}
	public void HideBanner()
	{
		PluginManager.instance.HideBanner();
	}
	public void DestroyBanner()
	{
		PluginManager.instance.DestroyBanner();
	}

	public void RateUs()
	{
		// Every other platform, including the editor, falls through to the Android store page,
		// which is built from the application identifier.
		if(Application.platform == RuntimePlatform.IPhonePlayer )
		{
			rateUs = "https://itunes.apple.com/us/app/id"+PluginManager.instance.iosRateusAppId;
		}

		else
		{
			rateUs = "https://play.google.com/store/apps/details?id="+Application.identifier;
		}

		Application.OpenURL (rateUs);
	}

	public void MoreGames()
	{
		// The account flags are checked in this order and only the first true one is used. If none
		// is true, no page opens.
		if(PluginManager.instance.isOnValvivanQuarevioAccount)
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Application.OpenURL (PluginManager.instance.valvivanGalnonoUrl);
			}
			else 
			{
				Application.OpenURL (PluginManager.instance.quarevioAndroidMoreGamesUrl);
			}	
		}

		else if(PluginManager.instance.isOnSolroniaGallanexMitatorAccount)
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Application.OpenURL (PluginManager.instance.solroniaGallanexUrl);
			}
			else 
			{
				Application.OpenURL (PluginManager.instance.mitatorAndroidMoreGamesUrl);
			}
		}

		else if(PluginManager.instance.isOnBravoviaAccount)
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Application.OpenURL (PluginManager.instance.rennoRenUrl);
			}
			else 
			{
				Application.OpenURL (PluginManager.instance.rennoRenAndroidMoreGamesUrl);
			}
		}

		else if(PluginManager.instance.isOnGarmerenAccount)
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Application.OpenURL (PluginManager.instance.garmerenUrl);
			}
			else 
			{
				Application.OpenURL (PluginManager.instance.garmerenAndroidMoreGamesUrl);
			}
		}

		else if(PluginManager.instance.isOnMelrofenAccount)
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Application.OpenURL (PluginManager.instance.melrofenUrl);
			} 
			else 
			{
				Application.OpenURL (PluginManager.instance.melrofenAndroidMoreGamesUrl);
			}
		}
	}
}
