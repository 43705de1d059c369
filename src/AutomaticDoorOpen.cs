/*
 * Turns on the door's Animator when a Player-tagged collider enters the trigger, then turns it off
 * again four seconds later so the animation stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AutomaticDoorOpen : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            transform.GetComponent<Animator>().enabled = true;
            StartCoroutine(backanim());
        }
    }


    IEnumerator backanim()
    {
        yield return new WaitForSeconds(4);
        transform.GetComponent<Animator>().enabled = false;

    }
}
