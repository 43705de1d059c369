/*
 * Accumulates play time each frame until StopTimer is called, then submits the total once on the
 * next Update. The submitted total is the saved total plus this session's time. It is written back
 * to PlayerPrefs, posted as a float leaderboard score and turned into progress for four time-based
 * achievements. Each threshold the total has reached is reported at 100 and marked complete, and
 * the rest get the percentage of their threshold reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountUp : MonoBehaviour 
{
	[TextArea]
	public string leaderBoardId;
	[TextArea]
	public string RookieId;
	[TextArea]
	public string EnthusiastId;
	[TextArea]
	public string LoverId;
	[TextArea]
	public string AddictId;

	public bool stopTimerOnLevelComplete;

	public float countUp;
	float previousScore;
	float finalScore;

	public float rookieTime = 600f;
	public float enthusiastTime = 1800f;
	public float loverTime =5400f;
	public float addictTime = 18000f;

	bool once = true;

	void Start()
	{
		stopTimerOnLevelComplete = false;
		// A missing key yields 0, so the first session starts from zero.
		previousScore = PlayerPrefs.GetFloat("finalScore");
		Debug.Log (" Previous Score Value :  " + previousScore);
	}

	void Update () 
	{
		if(!stopTimerOnLevelComplete)
		{
			countUp += Time.deltaTime;
		}
		else 
		{
			Debug.Log ("Submit Score function called");
			// This branch runs every frame after stopping, so once limits the submission to a
			// single call.
			if(once)
			{
				SubmitScore ();
				once = false;
			}
		}
	}

	public void SubmitScore()
	{
		
		// The total is cumulative across sessions: a saved 500 plus 150 seconds played gives 650,
		// which passes rookieTime at 600.
		finalScore = previousScore + countUp;

		Debug.Log ("Final Score:  " + finalScore);

		PlayerPrefs.SetFloat("finalScore", finalScore);
	
		KTGameCenter.SharedCenter().SubmitFloatScore(finalScore, 0, leaderBoardId);

		Debug.Log ("---Submit Score value after--- " + finalScore);

		if (finalScore < rookieTime) 
		{
			// The cast to int truncates: 300 of 600 seconds gives 50, and 300 of 1800 gives 16.
			KTGameCenter.SharedCenter().SubmitAchievement((int)((finalScore / rookieTime)*100), RookieId, false);
			KTGameCenter.SharedCenter().SubmitAchievement((int)((finalScore/enthusiastTime)*100),EnthusiastId, false);
			KTGameCenter.SharedCenter().SubmitAchievement((int)((finalScore/loverTime)*100), LoverId, false);
			KTGameCenter.SharedCenter().SubmitAchievement((int)((finalScore/addictTime)*100), AddictId, false);
		}

		else if(finalScore >= rookieTime && finalScore < enthusiastTime)
		{
			KTGameCenter.SharedCenter().SubmitAchievement(100, RookieId, true);
			KTGameCenter.SharedCenter().SubmitAchievement((int)((finalScore/enthusiastTime)*100),EnthusiastId, false);
			KTGameCenter.SharedCenter().SubmitAchievement((int)((finalScore/loverTime)*100), LoverId, false);
			KTGameCenter.SharedCenter().SubmitAchievement((int)((finalScore/addictTime)*100), AddictId, false);
		}

		else if(finalScore >= enthusiastTime && finalScore < loverTime)
		{
			KTGameCenter.SharedCenter().SubmitAchievement(100, RookieId, true);
			KTGameCenter.SharedCenter().SubmitAchievement(100,EnthusiastId, true);
			KTGameCenter.SharedCenter().SubmitAchievement((int)((finalScore/loverTime)*100), LoverId, false);
			KTGameCenter.SharedCenter().SubmitAchievement((int)((finalScore/addictTime)*100), AddictId, false);
		}

		else if(finalScore >= loverTime && finalScore < addictTime)
		{
			KTGameCenter.SharedCenter().SubmitAchievement(100, RookieId, true);
			KTGameCenter.SharedCenter().SubmitAchievement(100,EnthusiastId, true);
			KTGameCenter.SharedCenter().SubmitAchievement(100, LoverId, true);
			KTGameCenter.SharedCenter().SubmitAchievement((int)((finalScore/addictTime)*100), AddictId, false);
		}

		else if(finalScore >= addictTime)
		{
			KTGameCenter.SharedCenter().SubmitAchievement(100, RookieId, true);
			KTGameCenter.SharedCenter().SubmitAchievement(100,EnthusiastId, true);
			KTGameCenter.SharedCenter().SubmitAchievement(100, LoverId, true);
			KTGameCenter.SharedCenter().SubmitAchievement(100, AddictId, true);
		}
	}

	public void StopTimer()
	{
		// Only the first call changes anything, and nothing here resets the flag after Start, so
		// the timer stays stopped.
		if(!stopTimerOnLevelComplete)
		{
			stopTimerOnLevelComplete = true;

		}
	}
}
