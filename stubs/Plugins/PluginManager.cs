// Stand-in for the PluginManager ad plug-in: there is no ad service here, so each request logs that no ad
// is shown. It keeps its Inspector fields (store id, account flags and their URLs) for AdsManager.
using UnityEngine;

public class PluginManager : MonoBehaviour
{
	public static PluginManager instance;
	public string iosRateusAppId;
	public bool isOnValvivanQuarevioAccount, isOnSolroniaGallanexMitatorAccount, isOnBravoviaAccount, isOnGarmerenAccount, isOnMelrofenAccount;
	public string valvivanGalnonoUrl, quarevioAndroidMoreGamesUrl, solroniaGallanexUrl, mitatorAndroidMoreGamesUrl, rennoRenUrl,
		rennoRenAndroidMoreGamesUrl, garmerenUrl, garmerenAndroidMoreGamesUrl, melrofenUrl, melrofenAndroidMoreGamesUrl;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else Destroy(gameObject);
	}

	public void ShowAds(int scene) { Debug.Log("PluginManager: ad " + scene + " asked; no ad service here, no ad shown"); }

	public void ShowRewardVideo() { Debug.Log("PluginManager: reward video asked; no ad shown"); }

	public void HideBanner() { Debug.Log("PluginManager: hide banner; no ad shown"); }

	public void DestroyBanner() { Debug.Log("PluginManager: destroy banner; no ad shown"); }
}
