/*
 * Deactivates the GameObject it is attached to whenever hideIt is invoked.
 */
using UnityEngine;

public class hideAfterAnim : MonoBehaviour 
{
	
	public void hideIt()
	{
		gameObject.SetActive (false);
	}
}
