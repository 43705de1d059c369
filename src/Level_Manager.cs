using UnityEngine;
using UnityEngine.UI;
public class Level_Manager : MonoBehaviour
{
    GamePlayUi gpui;
    public GameObject[] paths;
    public GameObject[] LevelObjects;
    public string[] levelObjectives;
    public int taskNumber;

    // Use this for initialization
    void Start()
    {
        gpui = FindObjectOfType<GamePlayUi>();
    }

    // Update is called once per frame
    void Update()
    {
        // Set every frame from taskNumber, so levelObjectives needs at least as many entries as
        // paths.
        gpui.objectivetext.text = levelObjectives[taskNumber];
    }
}
