/*
 * Each TaskCompleted call hides the current task's path and level object, shows the next pair and
 * hides the task progress bar; on the last task it calls GamePlayUi.LevelComplete instead.
 */
using UnityEngine;

public class EventAnim : MonoBehaviour
{
    Level_Manager lvl_mng;
    GamePlayUi gpui;

    // Use this for initialization
    void Start()
    {
        lvl_mng = FindObjectOfType<Level_Manager>();
        gpui = FindObjectOfType<GamePlayUi>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void TaskCompleted()
    {
        if (lvl_mng.taskNumber == lvl_mng.paths.Length - 1 )
        {
            gpui.LevelComplete();
        }
        else
        {
            lvl_mng.paths[lvl_mng.taskNumber].SetActive(false);
            lvl_mng.LevelObjects[lvl_mng.taskNumber].SetActive(false);
            // The index moves forward between the two pairs of calls, so the second pair targets
            // the next task.
            lvl_mng.taskNumber++;
            lvl_mng.paths[lvl_mng.taskNumber].SetActive(true);
            lvl_mng.LevelObjects[lvl_mng.taskNumber].SetActive(true);
           
            gpui.TaskCompleteBar.gameObject.SetActive(false);
        }
    }
}
