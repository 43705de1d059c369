/*
 * Plays a short hand-over sequence when the Player enters the trigger. A dialogue box appears, and
 * a coroutine then turns off this trigger, hides the picked item and plays a fade. It then swaps
 * in the second foot marker and the hand-over item, turns off the controls, and shows a second
 * dialogue for two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MomTask : MonoBehaviour {

    public GameObject Footpair;
	public GameObject Footpair1;
	public GameObject Dialoguebox;
	public GameObject Dialoguebox1;
    public GameObject fadein;
    public GameObject controls;
  
    public GameObject ItemTopick;

    public GameObject Handover_item;
    void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{   
            Dialoguebox.SetActive(true);        
            StartCoroutine(delayedBoxOff());          
            Footpair.SetActive(false);
          
			
        }
	}


	IEnumerator delayedBoxOff()
	{

        yield return new WaitForSeconds(0.7f);
        // Turning off this BoxCollider ends further OnTriggerEnter calls once the first 0.7 s have
        // passed.
        GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(1.5f);
        ItemTopick.SetActive(false);
        Dialoguebox.SetActive(true);
        fadein.SetActive(true);
        yield return new WaitForSeconds(1);
        fadein.SetActive(false);
        Footpair1.SetActive(true);
        Dialoguebox.SetActive(false);
        Handover_item.SetActive(true);
        controls.SetActive(false);
        Dialoguebox1.SetActive(true);
        yield return new WaitForSeconds(2);
        Dialoguebox1.SetActive(false);
    }

}
