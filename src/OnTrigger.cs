/*
 * Reacts when the Player-tagged object enters triggers. A Finish zone shows the task-complete bar
 * until the player leaves. A GarageDoor zone slides the UpDoor-tagged object, and the first
 * MallDoor entry slides that door.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OnTrigger : MonoBehaviour
{
    GamePlayUi gpui;
    bool TriggerStopper;
    private void Start()
    {
        gpui = FindObjectOfType<GamePlayUi>();
    }
    void Update()
    {

    }
    void OnTriggerEnter(Collider col)
    {
        if (this.gameObject.tag == "Player" && col.gameObject.tag == "Finish")
        {
            gpui.TaskCompleteBar.gameObject.SetActive(true);
        }
        if(this.gameObject.tag == "Player" && col.gameObject.tag == "GarageDoor")
        {
            // Tweens the local z to 27 at speed 10, and does so on every GarageDoor entry.
            iTween.MoveTo(GameObject.FindWithTag("UpDoor"), iTween.Hash("z", 27f, "easetype", iTween.EaseType.linear, "speed", 10, "islocal", true));
           
        }
        if(this.gameObject.tag == "Player" && col.gameObject.tag == "MallDoor" && !TriggerStopper )
        {
            // Set before the tween, so later MallDoor entries into any door are ignored for this
            // object's lifetime.
            TriggerStopper = true;
            iTween.MoveTo(col.gameObject, iTween.Hash("x", 0f, "easetype", iTween.EaseType.linear, "speed", 1, "islocal", true));
           
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (this.gameObject.tag == "Player" && col.gameObject.tag == "Finish")
        {
            gpui.TaskCompleteBar.gameObject.SetActive(false);
        }
    }
}
