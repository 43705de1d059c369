using UnityEngine;

public class TimeManager : MonoBehaviour
{

    private GamePlayUi gp_ui;
    public int Minute;
    public float Seconds = 59f;
    public bool timeUp;
    
    public bool TimerBool;

    void Start()
    {
        gp_ui = FindObjectOfType<GamePlayUi>();
        // The text is written before Minute and Seconds are reset below, so the first frame shows
        // the Inspector values.
        gp_ui.TimerText.text = "0" + Minute + " : " + Seconds.ToString("F0");
        Minute = 1;
        Seconds = 59f;
       
    }

    // Update is called once per frame
    void Update()
    {
        // Once timeUp is set the timer stops for good, so LevelFail is raised at most once.
        if (!timeUp)
        {
            GameTimer();
        }
    }


    public void GameTimer()
    {
        Seconds -= Time.deltaTime;
        // On rollover Seconds jumps to 59 rather than 60, so each minute after the first lasts
        // about 59 seconds.
        if (Seconds <= 0 && Minute>0)
        {
            Minute--;
            Seconds = 59;
        }else if (Seconds == 0 && Minute > 0)
        {
            Seconds = 59f;
        }else if (Seconds<0 && Minute== 0 && !timeUp)
        {   

                Seconds = 0;
                timeUp = true;
                gp_ui.LevelFail();
        
        }     
        // Below 10 seconds the "00" format adds the leading zero, e.g. "01 : 09".
        if (Seconds < 10)
        {
         
            gp_ui.TimerText.text = "0" + Minute + " : " + Seconds.ToString("00");

        }
        else
        {  
            gp_ui.TimerText.text = "0" + Minute + " : " + Seconds.ToString("F0");

        }

    }

}
