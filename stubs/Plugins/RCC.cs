// Stand-ins for the RCC car physics asset: the parts GamePlayManager calls keep what they are given and log it.
using UnityEngine;

public class RCC_MobileButtons : MonoBehaviour
{
	public int controller;

	public void ChangeController(int index)
	{
		controller = index;
		Debug.Log("RCC controller " + index);
	}
}

public class RCC_Camera : MonoBehaviour
{
	public Transform playerCar;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float CurrentDriftPointsCunter;
}

public class RCC_WheelCollider : MonoBehaviour
{
	public float brakeTorque;

	public void ApplyBrakeTorque(float torque)
	{
		brakeTorque = torque;
		Debug.Log(name + " brake torque " + torque);
	}
}

public class RCC_Settings : ScriptableObject
{
	public enum BehaviorType { Simulator, SemiArcade }

	static RCC_Settings settings;
	BehaviorType behavior;

	public static RCC_Settings instance { get { return settings ?? (settings = new RCC_Settings()); } }

	public BehaviorType behaviorType
	{
		get { return behavior; }
		set { behavior = value; Debug.Log("RCC behaviorType " + value); }
	}
}
