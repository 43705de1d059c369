/*
 * Runs one gameplay scene from two saved keys: "Selectedlevel" picks an entry of GameData, and
 * "SelectedCar" picks which ship object is used. Start activates and places the ship and aims the
 * camera, minimap and compass at the ship or the third-person character. It then calls UpdateGame,
 * which shows the current objective and parking point and nearly freezes time until OBjectiveOK
 * restores it. Count is the shared step index into the level's spawnPoints, ParkingPoints and
 * Objectives. On ship levels Update runs a countdown that fails the level at zero, and the button
 * handlers pause, resume, restart or load scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GameManager : MonoBehaviour
{
    public gameData[] GameData;
    public GameObject ThirdPerson;
    public GameObject ThirdPersonCamera;
    public GameObject[] ship;
    public GameObject[] Levels;
    public GameObject shipCamera;

    /// <summary>
    /// Seconds allowed for the level; Start overwrites the Inspector value with the selected
    /// gameData's time.
    /// </summary>
    public int availableTime;
    int seconds;
    int minutes;

    /// <summary>
    /// Whole seconds left, recomputed every frame on ship levels; static, so it is shared by the
    /// class rather than held per instance.
    /// </summary>
    public static int gameTime;

    public Text TimeText;

    /// <summary>
    /// Assigned in Awake, which runs before any Start, so other components can reach this manager
    /// from their own Start.
    /// </summary>
    public static GameManager instance;
    

    /// <summary>
    /// Set after the first time-out so LevelFaild_Dialog runs once, even though Update keeps seeing
    /// 00 : 00 on later frames.
    /// </summary>
    bool TimeFlag;
    /// <summary>
    /// Index of the next objective step; UpdateGame reads the entries at Count and then increments
    /// it, so each call advances one step.
    /// </summary>
    int Count = 0;
    private void Awake()
    {
        instance = this;

    }

    void Start()
    {
        
       

        // Time.timeScale persists across scene loads, so it is reset to normal speed here.
        Time.timeScale = 1;
       
      ship[PlayerPrefs.GetInt("SelectedCar")].SetActive(true);

       // The ship starts at spawnPoints[0]; UpdateGame at Count 0 places it there again when that
       // entry is not null.
       ship[PlayerPrefs.GetInt("SelectedCar")].transform.position = GameData[PlayerPrefs.GetInt("Selectedlevel")].spawnPoints[0].position;
        ship[PlayerPrefs.GetInt("SelectedCar")].transform.rotation = GameData[PlayerPrefs.GetInt("Selectedlevel")].spawnPoints[0].rotation;

        FollowShip.instance.target = ship[PlayerPrefs.GetInt("SelectedCar")].transform;

        // A level with both ShipLevel and FightingLevel set ends up with the minimap and compass
        // on ThirdPerson, because the fighting branch runs second.
        if (GameData[PlayerPrefs.GetInt("Selectedlevel")].ShipLevel)
        {
            bl_MiniMap.instance.m_Target = ship[PlayerPrefs.GetInt("SelectedCar")];
            bl_MMCompass.instance.Target = ship[PlayerPrefs.GetInt("SelectedCar")].transform;
        }
        if (GameData[PlayerPrefs.GetInt("Selectedlevel")].FightingLevel)
        {
            
            bl_MiniMap.instance.m_Target = ThirdPerson;
            bl_MMCompass.instance.Target = ThirdPerson.transform;
        }

        // Levels is a separate array, so the saved index is only used when it falls inside it.
        if (PlayerPrefs.GetInt("Selectedlevel") < Levels.Length)
        {
          
            Levels[PlayerPrefs.GetInt("Selectedlevel")].SetActive(true);
        }

        availableTime = GameData[PlayerPrefs.GetInt("Selectedlevel")].time;

        // Sets up the first objective; for non-fighting levels this also nearly stops time until
        // OBjectiveOK.
        UpdateGame();

    }


    void Update()
    {
        if (GameData[PlayerPrefs.GetInt("Selectedlevel")].ShipLevel)
        {
            TimeText.gameObject.SetActive(true);
            gameTime = (int)(availableTime - Time.timeSinceLevelLoad);
            // CeilToInt rounds up, so with availableTime 90 and 0.2 s elapsed, 89.8 shows as 01 :
            // 30; both parts are 0 only while remaining time is in (-1, 0].
            seconds = Mathf.CeilToInt(availableTime - Time.timeSinceLevelLoad) % 60;
            minutes = Mathf.CeilToInt(availableTime - Time.timeSinceLevelLoad) / 60;
            TimeText.text = string.Format("{0:00} : {1:00}", minutes, seconds);
            if (seconds == 0  && minutes == 0 && !TimeFlag)
            {
                LevelFaild_Dialog();
                TimeFlag = true;
               
            }
        }
    }

    /// <summary>
    /// Decrements this component's serialized data, so the count starts again from the Inspector
    /// value when the scene loads; at zero or below the completion dialog runs.
    /// </summary>
    public void EnemyDead()
    {
        
        GameData[PlayerPrefs.GetInt("Selectedlevel")].NumberOfEnemies--;
        if (GameData[PlayerPrefs.GetInt("Selectedlevel")].NumberOfEnemies <= 0)
        {
            LevelComleted_Dialog();
        }
        
    }

    /// <summary>
    /// Advances the objective sequence by one step per call. Fighting levels go to SpecialCases.
    /// Otherwise, when Count equals the number of ParkingPoints, the level completes; if not, the
    /// entries at Count give the objective text, the parking point and an optional respawn, Count
    /// is incremented and time is slowed until the player dismisses the objective. Example: with 3
    /// parking points, calls one to three show steps 0 to 2, and the fourth call completes the
    /// level.
    /// </summary>
    public void UpdateGame()
    {
        if (GameData[PlayerPrefs.GetInt("Selectedlevel")].FightingLevel)
        {
            SpecialCases();
        }
        else
        {
            if (Count == GameData[PlayerPrefs.GetInt("Selectedlevel")].ParkingPoints.Length)
            {
                LevelComleted_Dialog();
                UiManager.instance.GamePlayPanal.SetActive(false);
             
            }
            else if (Count == 0)
            {


                UiManager.instance.ObjectivePanal.SetActive(true);
                UiManager.instance.ObjectiveText.text = GameData[PlayerPrefs.GetInt("Selectedlevel")].Objectives[Count];
                Transform spawn = GameData[PlayerPrefs.GetInt("Selectedlevel")].spawnPoints[Count];
                GameObject park = GameData[PlayerPrefs.GetInt("Selectedlevel")].ParkingPoints[Count];
                park.SetActive(true);
                if (spawn != null)
                {
                    ship[PlayerPrefs.GetInt("SelectedCar")].transform.position = spawn.transform.position;
                    ship[PlayerPrefs.GetInt("SelectedCar")].transform.rotation = spawn.transform.rotation;

                }

                Count++;

                // Slows time to near zero while the objective panel is up; OBjectiveOK sets it
                // back to 1.
                Time.timeScale = 0.000001f;

            }

            else
            {

                Transform spawn = GameData[PlayerPrefs.GetInt("Selectedlevel")].spawnPoints[Count];
                GameObject park = GameData[PlayerPrefs.GetInt("Selectedlevel")].ParkingPoints[Count];
                UiManager.instance.ObjectivePanal.SetActive(true);
                UiManager.instance.ObjectiveText.text = GameData[PlayerPrefs.GetInt("Selectedlevel")].Objectives[Count];
                // Deactivating and then reactivating runs the parking point's OnDisable and
                // OnEnable again, even when it was already active.
                park.SetActive(false);
                park.SetActive(true);
                if (spawn != null)
                {
                    ship[PlayerPrefs.GetInt("SelectedCar")].transform.position = spawn.transform.position;
                    ship[PlayerPrefs.GetInt("SelectedCar")].transform.rotation = spawn.transform.rotation;

                }

                Count++;

                UiManager.instance.GamePlayPanal.SetActive(false);
                Time.timeScale = 0.000001f;
            }
        }
    }

    /// <summary>
    /// Switches to on-foot play by turning off the ship and its camera and turning on the
    /// third-person character, camera and controls; the character is placed at spawnPoints[Count],
    /// and Count is not incremented here.
    /// </summary>
    void SpecialCases()
    {
        shipCamera.SetActive(false);
        ThirdPersonCamera.SetActive(true);
        ThirdPerson.SetActive(true);
        ship[PlayerPrefs.GetInt("SelectedCar")].SetActive(false);


        UiManager.instance.ObjectivePanal.SetActive(true);
        UiManager.instance.ShipControls.SetActive(false);
        UiManager.instance.ThirdPersonControls.SetActive(true);
        UiManager.instance.ObjectiveText.text = GameData[PlayerPrefs.GetInt("Selectedlevel")].Objectives[Count];
        ThirdPerson.transform.position = GameData[PlayerPrefs.GetInt("Selectedlevel")].spawnPoints[Count].transform.position;
        ThirdPerson.transform.rotation = GameData[PlayerPrefs.GetInt("Selectedlevel")].spawnPoints[Count].transform.rotation;
    }

    /// <summary>
    /// Raises Unlocked_levels only when the finished level is the highest unlocked one, so replays
    /// change nothing. Example: unlocked 2 and selected 2 gives 3; selected 1 leaves it at 2.
    /// </summary>
    public void LevelComleted_Dialog()
    {
        UiManager.instance.GamePlayPanal.SetActive(false);
        StartCoroutine(LevelComplete_Dialog_Delay());
        int unlocked = PlayerPrefs.GetInt("Unlocked_levels", 0);  //Levels unlocked by player
        int sel = PlayerPrefs.GetInt("Selectedlevel", 0);

        if (unlocked == sel)
        {
            PlayerPrefs.SetInt("Unlocked_levels", unlocked + 1); // Level unlocked
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so the one-second delay passes at normal speed before time
    /// is slowed and the panel appears.
    /// </summary>
    IEnumerator LevelComplete_Dialog_Delay()
    {
        yield return new WaitForSeconds(1f);
        Time.timeScale = 0.0000001f;
        UiManager.instance.LevelCompletedPanal.SetActive(true);
    }

    public void LevelFaild_Dialog()
    {
        UiManager.instance.GamePlayPanal.SetActive(false);
        StartCoroutine(LevelFail_Dialog_Delay());
    }

    IEnumerator LevelFail_Dialog_Delay()
    {
        yield return new WaitForSeconds(1f);
        Time.timeScale = 0.0000001f;
        UiManager.instance.LevelFailedPanal.SetActive(true);
    }
    /// <summary>
    /// Pauses every AudioSource, then plays the button sound; the object named ButtonSound has to
    /// exist, or the GetComponent call throws.
    /// </summary>
    public void Pause_Button()
    {
        UiManager.instance.GamePlayPanal.SetActive(false);
        AudioSource[] sounds = GameObject.FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in sounds)
        {
            source.Pause();
        }
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Time.timeScale = 0.000001f;
       

        UiManager.instance.PausePanal.SetActive(true);
        ShowAds(3);
    }
    /// <summary>
    /// The level-result sounds, matched by object name, are stopped instead of unpaused; every
    /// other source resumes.
    /// </summary>
    public void Resume_Button()
    {
   
        UiManager.instance.GamePlayPanal.SetActive(true);
        AudioSource[] sounds = GameObject.FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in sounds)
        {
            if (source.gameObject.name == "LevelCompleteSound" || source.gameObject.name == "LevelFailSound")
            {
                source.Stop();
            }
            else
            {

                source.UnPause();

            }
        }
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
       

        UiManager.instance.PausePanal.SetActive(false);
    }

    /// <summary>
    /// The gameplay panel is shown now and again one second later through Invoke.
    /// </summary>
    public void OBjectiveOK()
    {
      
      
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        UiManager.instance.GamePlayPanal.SetActive(true);
        UiManager.instance.ObjectivePanal.SetActive(false);
        Invoke("OnGamePlayPanal", 1);
    }

    public void Restart_Button()
    {
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        UiManager.instance.LoadingPanal.SetActive(true);
        SceneManager.LoadSceneAsync(Application.loadedLevelName);
    }

    public void Home_Button()
    {
      
        Time.timeScale = 1;
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        ShowAds(1);
        UiManager.instance.LoadingPanal.SetActive(true);

        SceneManager.LoadSceneAsync("MM");
    }
    /// <summary>
    /// Moves Selectedlevel forward by one while it is below Levels.Length. Reaching Levels.Length
    /// means there is no next level, so Unlocked_levels is lowered by one and the menu loads;
    /// otherwise this scene reloads and Start reads the new level. Example: with 5 Levels, 3
    /// becomes 4 and reloads, and 4 becomes 5 and goes to the menu.
    /// </summary>
    public void NextLevel_Button()
    {

        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("Selectedlevel", 0) < Levels.Length)
        {
            PlayerPrefs.SetInt("Selectedlevel", PlayerPrefs.GetInt("Selectedlevel", 0) + 1);

            if (PlayerPrefs.GetInt("Selectedlevel") == Levels.Length)
            {
                PlayerPrefs.SetInt("Unlocked_levels", PlayerPrefs.GetInt("Unlocked_levels") - 1);
                UiManager.instance.LoadingPanal.SetActive(true);
                SceneManager.LoadSceneAsync("MM");

            }
            else
            {
                UiManager.instance.LoadingPanal.SetActive(true);
                SceneManager.LoadSceneAsync(Application.loadedLevelName);
            }
        }

    }

    void ShowAds(int Scene)
    {
        AdsManager.instance.ShowThisSceneAds(Scene);
    }

    /// <summary>
    /// Called by name from the Invoke in OBjectiveOK, so renaming it leaves that call without a
    /// target.
    /// </summary>
    void OnGamePlayPanal()
    {
        UiManager.instance.GamePlayPanal.SetActive(true);
    }
}
