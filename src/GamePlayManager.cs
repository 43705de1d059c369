/*
 * Runs the in-level flow of a driving scene. Start shows the objective screen, activates the car
 * stored under "car" and points the camera at it. Buttons pause, resume, restart, return home or
 * advance levels, and level progress persists through PlayerPrefs.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GamePlayManager : MonoBehaviour
{
    public int Points_Counter;
    public static int CurrentPointsCounter;
    public GameObject OverAllScoreText;
    public GameObject ScoreText;
    public GameObject ScoreMultiplier;
    public GameObject Points_Lost_Message;
    public GameObject Level_Status;

    public int ScroreToBeat;
    public int MinutesGiven;
    public float SecondsGiven;

    public GameObject Car_Drift;
    public Text TimerText;
    public Text ScoreToBeatText;
    public Transform[] Spon_Ponits_Transform;

    public GameObject UI_Panels;
    public GameObject LevelComplete;
    public GameObject LevelResume;
    public GameObject LevelFailed;
    public GameObject[] cars;
    public GameObject RccCameraObject;
    public GameObject Coins_Text;
    public GameObject Loading_Image;
    public GameObject Objective_Screen;
    void Start()
	{
        GameObject.FindObjectOfType<RCC_MobileButtons>().ChangeController(0);

        Objective_Screen.SetActive(true);
        // PlayerPrefs returns 0 when "car" was never saved, so the first car is the default; an
        // index beyond the array throws.
        cars[PlayerPrefs.GetInt("car")].SetActive(true);
        RccCameraObject.GetComponent<RCC_Camera>().playerCar = cars[PlayerPrefs.GetInt("car")].transform;
	}
    void Update()
    {
    
    }
    public void Points_Lost_Function()
    {
        // Clears the drift points on the single car controller that FindObjectOfType returns.
        GameObject.FindObjectOfType<RCC_CarControllerV3>().CurrentDriftPointsCunter = 0;
        Points_Lost_Message.GetComponent<Animator>().enabled = true;
    }
    public void Hand_Brake_Button()
    {
        // Only the one wheel collider found receives the 3000 brake torque.
        GameObject.FindObjectOfType<RCC_WheelCollider>().ApplyBrakeTorque(3000);
        Debug.Log("brake button");
    }
    public void Pause_Button()
    {
		Time.timeScale = 0.000001f;
        LevelResume.SetActive(true);
    }
    public void Restart_Button()
    {
        Loading_Image.SetActive(true);
        Application.LoadLevel("Game_Play");
		// Time.timeScale is static and outlives the scene, so it is reset here so the reloaded
		// level does not start paused.
		Time.timeScale = 1f;
    }
    public void Resume_Button()
    {
        LevelResume.SetActive(false);
		Time.timeScale = 1f;
    }
    public void Home()
    {
        Loading_Image.SetActive(true);
        SceneManager.LoadScene("Main_Scene");
    }
    public void Next_Level()
    {
        Loading_Image.SetActive(true);
        // Increments the level, unlocks the matching "level" key, and picks the scene. For
        // example, 1 becomes 2, and 2+1<=3 reloads this scene; 2 becomes 3, and 3+1>3 switches to
        // SemiArcade and loads "Game_Play_2".
        PlayerPrefs.SetInt("Level_Selected", PlayerPrefs.GetInt("Level_Selected") + 1);
        PlayerPrefs.SetInt("level"+ PlayerPrefs.GetInt("Level_Selected"), 1);
        Debug.Log(PlayerPrefs.GetInt("Level_Selected"));
        if (PlayerPrefs.GetInt("Level_Selected") + 1<= 3)
        {
            SceneManager.LoadScene(Application.loadedLevel);
        }
        else
        {
            RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.SemiArcade;
            SceneManager.LoadScene("Game_Play_2");
        }
        
    }
    public void Level_Complete()
    {
        LevelComplete.SetActive(true);
    }
    public void Level_Failed()
    {
        LevelFailed.SetActive(true);
    }
}
