/*
 * Runs the gameplay UI for the level saved under "LevelSelected", a 1-based index into Levels.
 * Start shows the chosen level and picks either the vehicle controls or the on-foot controls. The
 * button handlers pause, resume, restart, move to the next level or return to the menu.
 * LevelComplete and LevelFail show the result panels, play sounds, show ads and submit leaderboard
 * scores.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlayUi : MonoBehaviour
{
    public GameObject[] Levels;
    public Image TaskCompleteBar;
    public Text objectivetext;
    public GameObject tpcControls;
    public GameObject RccControls;

    public Image PauseImage;
    public Image LevelCompleteImage;
    public Image LevelFailImage;
    public Image ObjectiveImage;
    public Image loadingImage;
    public Text TimerText;
    // Use this for initialization
    void Start()
    {
        // LevelSelected is 1-based, so level 1 uses Levels[0], and a value of 0 would index -1 and
        // throw.
        Levels[PlayerPrefs.GetInt("LevelSelected") - 1].SetActive(true);
        Time.timeScale = 1;
        // Levels 5 and 6 also move the object tagged UpDoor to local z 27 with iTween, and, like
        // level 8, they use RccControls instead of tpcControls.
        if (PlayerPrefs.GetInt("LevelSelected") == 5 || PlayerPrefs.GetInt("LevelSelected") == 6)
        {
            iTween.MoveTo(GameObject.FindWithTag("UpDoor"), iTween.Hash("z", 27.0f, "easetype", iTween.EaseType.linear, "speed", 100, "islocal", true));
            tpcControls.SetActive(false);
            RccControls.SetActive(true);
        } else if (PlayerPrefs.GetInt("LevelSelected") == 8)
        {
            tpcControls.SetActive(false);
            RccControls.SetActive(true);
        }
        else
        {
            tpcControls.SetActive(true);
            RccControls.SetActive(false);
        }

    }


    void Update()
    {

    }
    public void PausePressed()
    {


        SoundManager.instance.OnButtonPressedSound();
        AdsManager.instance.ShowThisSceneAds(3);
        Time.timeScale = 0.00001f;
        PauseImage.gameObject.SetActive(true);
    }
    public void ResumePressed()
    {
        SoundManager.instance.OnButtonPressedSound();
        Time.timeScale = 1;
        PauseImage.gameObject.SetActive(false);
    }
    public void RestartPressed()
    {
        SoundManager.instance.OnButtonPressedSound();
        loadingImage.gameObject.SetActive(true);
        Time.timeScale = 1;
        SceneManager.LoadScene(Application.loadedLevelName);
    }
    /// <summary>
    /// Increments LevelSelected and loads Gameplay; past 10 it is set back to 10 and the main menu
    /// loads instead. Example: 10 becomes 11, is reset to 10, and the menu opens.
    /// </summary>
    public void NextPressed()
    {
        SoundManager.instance.OnButtonPressedSound();
        loadingImage.gameObject.SetActive(true);
        PlayerPrefs.SetInt("LevelSelected", PlayerPrefs.GetInt("LevelSelected") + 1);
        if (PlayerPrefs.GetInt("LevelSelected") > 10)
        {
            PlayerPrefs.SetInt("LevelSelected", 10);
            SceneManager.LoadScene("MainMenu");
            
        }
        else
        {
            SceneManager.LoadScene("Gameplay");
        }
       
        
    }
    public void HomePressed()
    {
        SoundManager.instance.OnButtonPressedSound();
        AdsManager.instance.ShowThisSceneAds(1);
        loadingImage.gameObject.SetActive(true);
        SceneManager.LoadScene("MainMenu");

    }
    public void OkPressed()
    {
        SoundManager.instance.OnButtonPressedSound();
        Time.timeScale = 1;
        ObjectiveImage.gameObject.SetActive(false);
    }
    public void LevelComplete()
    {
        SoundManager.instance.OnLevelComplete();

        // Raises LevelInfo only when the finished level equals it, so replaying an earlier level
        // leaves it unchanged.
        if (PlayerPrefs.GetInt("LevelSelected") == PlayerPrefs.GetInt("LevelInfo"))
        {
            PlayerPrefs.SetInt("LevelInfo", PlayerPrefs.GetInt("LevelInfo") + 1);
        }

        // Invoke uses scaled time, so the result panel appears one second later while play is
        // still running at normal speed.
        Invoke("LevelCompletedInvoke", 1f);

    }
    public void LevelCompletedInvoke()
    {
        LevelCompleteImage.gameObject.SetActive(true);
        Time.timeScale = 0.000001f;
        AdsManager.instance.ShowThisSceneAds(2);
        LeaderBoardSubmit.Instance._SubmitScoreLevelCompleted(); // Value Send
        
    }
    /// <summary>
    /// Unlike LevelComplete, the fail panel appears and time slows at once, with no delay.
    /// </summary>
    public void LevelFail()
    {
       
        LevelFailedInvoke();

        SoundManager.instance.OnLevelFail();
        AdsManager.instance.ShowThisSceneAds(2);

        LeaderBoardSubmit.Instance._SubmitScoreLevelFailed(); // Value Send


    }
    public void LevelFailedInvoke()
    {
      
        LevelFailImage.gameObject.SetActive(true);
        Time.timeScale = 0.00001f;       
    }
}
