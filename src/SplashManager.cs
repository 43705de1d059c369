using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashManager : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
	
			// The splash always shows five seconds before MainMenu.
			yield return new WaitForSeconds(5f);
			SceneManager.LoadScene("MainMenu");

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
