/*
 * Runs a parking countdown while a Ship-tagged collider stays inside the trigger, showing progress
 * by draining parkImage. Leaving resets the countdown. Once the image empties, the point disables
 * itself one second later and calls GameManager.UpdateGame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class parkingPoint : MonoBehaviour 
{
	public bool Parked;

	public Image parkImage;

	GameManager gameManager;

	public float waitTime = 5f;

	void Start()
	{
		gameManager = FindObjectOfType<GameManager> ();
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Ship")
		{
			parkImage.gameObject.SetActive (true);
			parkImage.fillAmount = 1f;
		}
	}

	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "Ship")
		{
			// Drains a full image over waitTime seconds. With waitTime 5 at 60 fps, each frame
			// removes about 0.0033.
			parkImage.fillAmount -= 1f / waitTime *Time.deltaTime;


			if(parkImage.fillAmount <= 0f && !Parked)
			{
				StartCoroutine (WaitForUpdateGame ());
				// Parked stops later frames from starting a second coroutine, and nothing here
				// clears it.
				Parked = true;
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Ship")
		{
			parkImage.fillAmount = 1f;	
			parkImage.gameObject.SetActive (false);
		}
	}

	IEnumerator WaitForUpdateGame()
	{
		yield return new WaitForSeconds (1f);
		gameObject.SetActive (false);
		gameManager.UpdateGame ();

	}

}
