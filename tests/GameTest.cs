using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time, each from a reset engine and empty prefs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Console.SetOut(log);
	}

	// Runs example commands, as a user types them; returns all that was printed so far.
	protected string Run(params string[] commands)
	{
		foreach (var command in commands) Program.Run(command);
		return log.ToString();
	}

	protected static GameObject Obj(string name) { return Engine.Find(name); }

	protected static bool Active(string name) { return Obj(name).activeSelf; }

	protected static T Get<T>(string name) { return Engine.Find(name).GetComponent<T>(); }

	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
}
