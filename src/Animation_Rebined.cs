/*
 * Resets the attached Animator to its initial bindings, then disables it.
 */
using UnityEngine;

public class Animation_Rebined : MonoBehaviour
{
    private void Rebined_Anime()
    {
        gameObject.GetComponent<Animator>().Rebind();
        gameObject.GetComponent<Animator>().enabled = false;
    }
}
