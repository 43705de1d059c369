/*
 * Runs the main menu: it switches between the menu and level-selection panels, enables level
 * buttons from saved progress, and stores the chosen level before loading the car-selection scene.
 * The other buttons play a click sound and hand off to the ad manager or open a web page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour
{
    public GameObject MainMenuPanal, LevelSelectionPanal;
    public GameObject[] Levels;
    public Text TextWait;
    public GameObject Loading;
    // Use this for initialization
    void Start()
    {
        
        int unlocked_levels = PlayerPrefs.GetInt("Unlocked_levels", 0);
        // Buttons 0 through Unlocked_levels become interactable, capped by the array length; with
        // the default of 0 only the first level is playable, and with 2 the first three are.
        for (int i = 0; i <= unlocked_levels && i < Levels.Length; i++)
        {
            Levels[i].GetComponent<Button>().interactable = true;
        }

    }

    // Update is called once per frame
    void Update()
    {
        

    }

    public void Play_Button()
    {
		GameObject.Find("ButtonSound").GetComponent<AudioSource> ().Play();
       
        LevelSelectionPanal.SetActive(true);
        MainMenuPanal.SetActive(false);
        

    }
    public void Back_Button_LevelSelection_To_Menu()
    {
		GameObject.Find("ButtonSound").GetComponent<AudioSource> ().Play();
		


        LevelSelectionPanal.SetActive(false);
        MainMenuPanal.SetActive(true);
    }
    /// <summary>
    /// Selectedlevel is stored here as given and later read by GameManager to index GameData and
    /// Levels.
    /// </summary>
    public void Level_selection(int Selectedlevel)
    {
        Loading.SetActive(true);
        GameObject.Find("ButtonSound").GetComponent<AudioSource> ().Play();
       
		PlayerPrefs.SetInt ("Selectedlevel", Selectedlevel);
        SceneManager.LoadSceneAsync("CarSelection");
                      
    
      
       
    }

    public void PrivacyPolicy()
    {
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Application.OpenURL("http://www.telribex.com/privacy.html");

    }
    public void More()
    {
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        AdsManager.instance.MoreGames();
    }
    public void RateUs()
    {
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        AdsManager.instance.RateUs();
    }


}
