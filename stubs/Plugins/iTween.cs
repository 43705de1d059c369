// Stand-in for the iTween animation asset: MoveTo really moves the target, in a straight line toward the
// given "x", "y", "z" at "speed" units a second (linear), then stops.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	Hashtable args;

	public static Hashtable Hash(params object[] pairs)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) hash[pairs[i]] = pairs[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().args = args;
	}

	float Axis(string axis, float from) { return args.Contains(axis) ? Convert.ToSingle(args[axis]) : from; }

	void Update()
	{
		Vector3 p = transform.position;
		float dx = Axis("x", p.x) - p.x, dy = Axis("y", p.y) - p.y, dz = Axis("z", p.z) - p.z;
		float left = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz), step = Convert.ToSingle(args["speed"]) * Time.deltaTime;
		float k = left <= step ? 1 : step / left;
		transform.position = new Vector3(p.x + dx * k, p.y + dy * k, p.z + dz * k);
		if (k == 1) Destroy(this);
	}
}
