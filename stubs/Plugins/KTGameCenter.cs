// Stand-in for the KTGameCenter plug-in (Game Center sign-in, leaderboards, achievements): nobody is signed
// in here, so requests are logged and submissions answer through their events with an error.
using System;
using UnityEngine;

public class KTGameCenter : MonoBehaviour
{
	const string NotSignedIn = "nobody is signed in";
	static KTGameCenter center;

	public event Action<string> GCUserAuthenticated, GCAchievementsReset;
	public event Action<string, string> GCScoreSubmitted, GCAchievementSubmitted;
	public event Action<string, int, string> GCMyScoreFetched;
	public string PlayerAlias = "", PlayerName = "", PlayerId = "";

	public static KTGameCenter SharedCenter()
	{
		if (center == null)
		{
			center = new GameObject("KTGameCenter").AddComponent<KTGameCenter>();
			DontDestroyOnLoad(center);
		}
		return center;
	}

	public bool IsGameCenterAuthenticated() { return false; }

	public void Authenticate() { Debug.Log("Game Center: sign-in asked; " + NotSignedIn); }

	public void ShowLeaderboard(string leaderboardId) { Debug.Log("Game Center: show leaderboard " + leaderboardId); }

	public void SubmitFloatScore(float score, int decimals, string leaderboardId)
	{
		Debug.Log("Game Center: submit score " + score + " to " + leaderboardId);
		GCScoreSubmitted?.Invoke(leaderboardId, NotSignedIn);
	}

	public void SubmitAchievement(float percent, string achievementId, bool completed)
	{
		Debug.Log("Game Center: submit achievement " + achievementId + " " + percent + "% completed=" + completed);
		GCAchievementSubmitted?.Invoke(achievementId, NotSignedIn);
	}
}
