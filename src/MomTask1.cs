/*
 * When the Player enters the trigger, it waits 0.7 s and turns off this BoxCollider; 1.5 s later
 * it hides one item and shows the foot marker and another item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MomTask1 : MonoBehaviour {

	public GameObject Footpair;
	

	public GameObject Itemtohide;
	public GameObject Itemtoshow;
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			StartCoroutine(delayedBoxOff());			
		}
	}
	IEnumerator delayedBoxOff()
	{

		yield return new WaitForSeconds(0.7f);
		GetComponent<BoxCollider>().enabled = false;
		
		yield return new WaitForSeconds(1.5f);
        Itemtohide.SetActive(false);
        Footpair.SetActive(true);
        Itemtoshow.SetActive(true);
    }

}
