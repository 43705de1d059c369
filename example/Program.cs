// The start: Unity cannot run here, so this console host does its part. It builds the scenes (Scenes.cs),
// runs frames and delivers button clicks, animation events and trigger contacts, one command a line on stdin.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Each simulated frame lasts a sixtieth of a second, so "wait" turns seconds into frames at
	/// sixty a second.
	/// </summary>
	const float FrameTime = 1 / 60f;

	static Program()
	{
		// The invariant culture makes float.Parse, Convert.ChangeType and every printed float use
		// a point as the decimal separator, whatever the machine's locale is.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
	}

	public static void Main()
	{
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// A bad command, such as one missing a word (an index out of range) or with text where
			// a number belongs, is reported, and reading goes on with the next line.
			try { Run(line); }
			catch (Exception e) { Console.WriteLine("cannot run '" + line + "': " + e.Message); }
		}
	}

	public static void Run(string line)
	{
		// Words are split on spaces with empty entries dropped. For example, "wait 0.5" runs
		// Round(0.5 × 60) = 30 frames, and "wait 0" still runs one.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		if (w[0] == "load")
		{
			Engine.Load(w[1]);
			// One frame right after loading lets the new scene's Start methods run before the next
			// command.
			Engine.Frame(FrameTime);
		}
		else if (w[0] == "wait")
			for (int n = Math.Max(1, (int)Math.Round(float.Parse(w[1]) * 60)); n > 0; n--) Engine.Frame(FrameTime);
		else if (w[0] == "pref") PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
		else if (w[0] == "show") Show();
		else if (!new[] { "send", "enter", "exit", "set" }.Contains(w[0])) Console.WriteLine("unknown command: " + w[0]);
		else if (Engine.Find(w[1]) is not { } go) Console.WriteLine("no object named " + w[1]);
		else if (w[0] == "send")
		{
			// The warning does not skip the call: SendMessage itself returns without delivering
			// anything to an inactive object.
			if (!go.activeSelf) Console.WriteLine(go.name + " is inactive: it gets no message");
			// An optional fourth word is parsed as the int argument; without it the message gets
			// null.
			go.SendMessage(w[2], w.Length > 3 ? int.Parse(w[3]) : null);
		}
		else if (w[0] == "set") Set(go, w[2], w[3]);
		else if (Engine.Find(w[2]) is not { } other) Console.WriteLine("no object named " + w[2]);
		else Engine.Touch(go, other, w[0] == "enter");
	}

	static void Set(GameObject go, string field, string value)
	{
		// The first component with a public instance field of that name wins. The text is
		// converted to the field's type, so an enum or array field makes the command fail.
		foreach (var c in go.components)
		{
			var f = c.GetType().GetField(field);
			if (f == null) continue;
			f.SetValue(c, Convert.ChangeType(value, f.FieldType));
			return;
		}
		Console.WriteLine(go.name + " has no field " + field);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
		foreach (var go in Engine.objects.Where(g => g.activeSelf))
			Console.WriteLine("  " + go.name + (go.tag == "Untagged" ? "" : " [" + go.tag + "]") + string.Concat(go.components.Select(State)));
		Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
	}

	static string State(Component c)
	{
		if (c is Text t) return " text=\"" + t.text + "\"";
		if (c is Image i) return " fill=" + i.fillAmount;
		if (c is Button b) return " interactable=" + b.interactable;
		if (c is AudioSource a) return (a.isPlaying ? " playing" : " stopped") + " volume=" + a.volume;
		if (c is Animator n) return n.enabled ? " animator on" : "";
		// A transform at the origin prints nothing, so only moved objects show a position.
		if (c is Transform p) return p.position.x == 0 && p.position.y == 0 && p.position.z == 0 ? "" : " position=" + p.position;
		// a plug-in stand-in: what it was given (its targets and numbers)
		var type = c.GetType();
		// Only global-namespace types compiled with Engine are listed, and only their public
		// fields that hold Unity objects, ints or floats.
		if (type.Namespace != null || type.Assembly != typeof(Engine).Assembly) return "";
		return string.Concat(type.GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(int) || f.FieldType == typeof(float))
			.Select(f => " " + f.Name + "=" + f.GetValue(c)));
	}
}
