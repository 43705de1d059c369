// Stand-in for Unity's value types, components and services that the scripts call: math, time, prefs
// (in memory), audio, animator, logging (to stdout) and Application.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public override string ToString() { return FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})"); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	public class Animator : Behaviour
	{
		/// <summary>
		/// Rebind here only logs a line. Unity's Animator.Rebind resets the animator to its default
		/// state.
		/// </summary>
		public void Rebind() { Debug.Log(name + ": animator rebound to its defaults"); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }
		bool paused;
		public void Play() { isPlaying = true; paused = false; }
		public void Pause() { paused = paused || isPlaying; isPlaying = false; }
		public void UnPause() { if (paused) Play(); }
		public void Stop() { isPlaying = paused = false; }
		/// <summary>
		/// PlayOneShot here only logs "&lt;name&gt; plays &lt;clip&gt;", which the tests search
		/// for. Unity plays the clip through the source.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { Debug.Log(name + " plays " + clip?.name); }
	}

	public class ScriptableObject : Object { }

	public class TextAreaAttribute : Attribute { }

	public enum RuntimePlatform { Android, IPhonePlayer }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	// deltaTime and timeSinceLevelLoad are scaled by timeScale; Engine.Frame sets them.
	public static class Time
	{
		public static float timeScale = 1, deltaTime, timeSinceLevelLoad;
	}

	public static class Application
	{
		public static string loadedLevelName = "", identifier = "com.example.game";
		public static int loadedLevel;
		public static RuntimePlatform platform;
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		/// <summary>
		/// OpenURL here only logs the address. Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}
}
