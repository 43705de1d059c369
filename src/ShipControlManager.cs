/*
 * Tracks whether the left, right and race buttons are held, using three public flags. Each Down
 * method sets its flag and each Up method clears it.
 */
using UnityEngine;

public class ShipControlManager : MonoBehaviour 
{

	public bool leftPressed;
	public bool RightPressed;
	public bool RacePressed;

	public static ShipControlManager instance;

	void Awake()
	{
		// Each Awake overwrites instance, so the last copy to wake is the one others read.
		instance = this;
	}
	void Start ()
	{

	}

	void Update () 
	{
	}

	public void leftButtonDown()
	{
		leftPressed = true;
	}

	public void leftButtonUp()
	{
		leftPressed = false;
	}

	public void righttButtonDown()
	{
		RightPressed = true;
	}

	public void rightButtonUp()
	{
		RightPressed = false;
	}

	public void RacettButtonDown()
	{
		RacePressed = true;
	}

	public void RaceButtonUp()
	{
		RacePressed = false;
	}
}
