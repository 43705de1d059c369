/*
 * Holds scene references to control sets, panels and the objective text. They are reachable
 * through a static instance that each Awake overwrites.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiManager : MonoBehaviour 
{
	public static UiManager instance = null;

	public GameObject ThirdPersonControls;
	public GameObject ShipControls;

	public GameObject ObjectivePanal;
	public GameObject GamePlayPanal;
	public GameObject LevelCompletedPanal;
	public GameObject LevelFailedPanal;
	public GameObject LoadingPanal;

	public GameObject PausePanal;
	public Text ObjectiveText;

	void Awake()
	{
		instance = this;
	}
}
