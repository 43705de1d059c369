using UnityEngine;

/// <summary>
/// Lives beside CountUp; a finished level, won or lost, stops the play-time counter, which then
/// submits the play time once.
/// </summary>
public class LeaderBoardSubmit : MonoBehaviour
{
	public static LeaderBoardSubmit Instance;

	void Awake()
	{
		Instance = this;
	}

	public void _SubmitScoreLevelCompleted()
	{
		GetComponent<CountUp>().StopTimer();
	}

	public void _SubmitScoreLevelFailed()
	{
		GetComponent<CountUp>().StopTimer();
	}
}
