/*
 * Shows the ATM panel when a Player-tagged collider enters this trigger, then a coroutine hides it
 * six seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Atmtrigger : MonoBehaviour
{
  
    public GameObject atmpanel;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            atmpanel.SetActive(true);
            // Each entry starts its own timer, so an earlier timer can hide the panel sooner after
            // a re-entry.
            StartCoroutine(delayedBoxOff());
        }
    }
    IEnumerator delayedBoxOff()
    {

       
        yield return new WaitForSeconds(6);
        atmpanel.SetActive(false);
    }
   

}
