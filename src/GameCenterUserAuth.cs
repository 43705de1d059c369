/*
 * Authenticates through the KTGameCenter shared instance at start and logs what its callbacks
 * report. OnEnable subscribes five handlers after a half-second delay, and OnDisable removes them.
 * Each handler only prints what it receives. The authentication callback also triggers a delayed
 * print of the player's alias, name and id. ShowLeaderboard opens the leaderboard named in the
 * inspector field.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

public class GameCenterUserAuth:MonoBehaviour
{
	[TextArea]
	public string leaderBoardId;
	
	
	void Start()
	{
		KTGameCenter.SharedCenter().Authenticate();
	}
	
	
	void OnEnable ()
	{
		StartCoroutine(RegisterForGameCenter());
		
	}
	
	void OnDisable ()
	{
		KTGameCenter.SharedCenter().GCUserAuthenticated -=GCAuthentication;
		KTGameCenter.SharedCenter().GCScoreSubmitted -= ScoreSubmitted;
		KTGameCenter.SharedCenter().GCAchievementSubmitted -=AchievementSubmitted;
		KTGameCenter.SharedCenter().GCAchievementsReset -=AchivementsReset;
		KTGameCenter.SharedCenter().GCMyScoreFetched -=MyScoreFetched;
	}
	IEnumerator RegisterForGameCenter( ) 
	{
		
		// Subscription waits half a second, so events raised during that window reach none of
		// these handlers.
		yield return new WaitForSeconds(0.5f);
		KTGameCenter.SharedCenter().GCUserAuthenticated +=GCAuthentication;
		KTGameCenter.SharedCenter().GCScoreSubmitted += ScoreSubmitted;
		KTGameCenter.SharedCenter().GCAchievementSubmitted +=AchievementSubmitted;
		KTGameCenter.SharedCenter().GCAchievementsReset +=AchivementsReset;
		KTGameCenter.SharedCenter().GCMyScoreFetched +=MyScoreFetched;
	}
	
	
	void OnGUI ()
	{
		
		if (KTGameCenter.SharedCenter().IsGameCenterAuthenticated())
		{
			
		}
		else
		{
		}
		
		
	}
	
	public void ShowLeaderboard()
	{
		Debug.Log ("Show Leaderboard Called");
		// Shows whichever id is set in the inspector. This id is separate from the field of the
		// same name on CountUp.
		KTGameCenter.SharedCenter().ShowLeaderboard(leaderBoardId);
	}
	
	#region GCListeners
	
	void GCAuthentication(string status)
	{
		// This function is run after the user authenticates
		print("delegate call back status= "+status);
		// The coroutine belongs to this object, so it stops if the GameObject is deactivated
		// before the delay ends.
		StartCoroutine(CheckAttributes());
	}
	
	void ScoreSubmitted(string leaderboardId, string error)
	{
		print("score submitted with id "+leaderboardId+" and error= "+error);
	}
	
	void AchievementSubmitted(string achId, string error)
	{
		print("achievement submitted with id "+achId+" and error= "+error);
	}
	void AchivementsReset(string error)
	{
		print("Achievment reset with error= "+error);
	}
	
	void MyScoreFetched(string leaderboardId, int score, string error)
	{
		print("My score for leaderboardId= "+leaderboardId+" is "+score +" with error= "+error);
	}
	
	IEnumerator CheckAttributes( ) 
	{
		
		yield return new WaitForSeconds(1f); //buffer time to let the sdk fetch the player info
		print(" alias= "+KTGameCenter.SharedCenter().PlayerAlias+" name= "+ KTGameCenter.SharedCenter().PlayerName+" id= "+KTGameCenter.SharedCenter().PlayerId);
		
		
		
	}
	
	#endregion
	
}
