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
      


        // Checked before the time branches, so reaching the target completes the level at once
        // and stops the timer, so the time running out later doesn't fail it.
        if (TotalPoints >= scoreToBeat)
        {
            Debug.Log("here");
            TotalPoints = 0;
            Debug.Log("Level SuccessFfully Completed");
            FindObjectOfType<GamePlayManager>().Level_Complete();
            enabled = false;
        }
        else if (minutes > 0 && seconds <= 0)
        {
            minutes--;

            // Borrow a minute, keeping the overshoot: 2:00 becomes 1:59.98 on the first frame below zero.
            seconds += 60;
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
          
            // The level has ended: stop the timer so it is not ended again every frame.
            enabled = false;

        }



        // Seconds is a float, so the text carries its fraction, e.g. "1:42.318".
        FindObjectOfType<GamePlayManager>().TimerText.text = minutes + ":" + seconds;

    }
}
