using UnityEngine;
using UnityEngine.UI;


public class TimerGamePlay : MonoBehaviour
{
    public int minutes;
    public float seconds;

    public int TotalPoints;
    int scoreToBeat;

    void Start()
    {
        seconds = FindObjectOfType<GamePlayManager>().SecondsGiven;
        minutes = FindObjectOfType<GamePlayManager>().MinutesGiven;
        scoreToBeat = FindObjectOfType<GamePlayManager>().ScroreToBeat;
        Debug.Log("score to beat " + scoreToBeat);
    }
    void Update()
    {
        Timer();

    }

    public void Timer()
    {
        seconds -= Time.deltaTime;
      


        // Checked before the time branches, so reaching the target completes the level at once.
        // TotalPoints is zeroed so the next frame doesn't complete it again.
        if (TotalPoints >= scoreToBeat)
        {
            Debug.Log("here");
            TotalPoints = 0;
            Debug.Log("Level SuccessFfully Completed");
            FindObjectOfType<GamePlayManager>().Level_Complete();
        }
        else if (minutes > 0 && seconds <= 0)
        {
            minutes--;

            // Borrow a minute: 2:00 becomes 1:59 on the first frame below zero.
            seconds =59;
        }
        else if (minutes == 0 && seconds <= 0)
        {
            minutes = 0;

            seconds = 0;

          

            if (TotalPoints >=scoreToBeat)
            {
      
                Debug.Log("Level SuccessFfully Completed");
                FindObjectOfType<GamePlayManager>().Level_Complete();
            }

            else
            {
                Debug.Log("Level Failed , Try Again");
                FindObjectOfType<GamePlayManager>().Level_Failed();
            }
          

        }



        // Seconds is a float, so the text carries its fraction, e.g. "1:42.318".
        FindObjectOfType<GamePlayManager>().TimerText.text = minutes + ":" + seconds;

    }
}
