// Stand-in for Unity's player loop, the host side: the example and the tests register scenes in build order,
// load them, step frames, say which objects touch and reset everything. The scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine { public MonoBehaviour owner; public IEnumerator steps; public string method; public double at; public int frame; }

		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>(), invokes = new List<Routine>();
		static readonly List<(GameObject a, GameObject b)> touching = new List<(GameObject, GameObject)>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool building;
		static object pending;
		static double now;
		static int frame;

		public static void AddScene(string name, Action build) { scenes.Add((name, build)); }

		public static GameObject Find(string name)
		{
			return objects.FirstOrDefault(g => g.name == name && g.activeSelf) ?? objects.FirstOrDefault(g => g.name == name);
		}

		// A load the scripts ask for happens at the end of the frame.
		internal static void RequestLoad(object scene) { pending = scene; }

		public static void Load(object scene)
		{
			pending = null;
			int index = scene is int i ? i : scenes.FindIndex(s => s.name == (string)scene);
			if (index < 0 || index >= scenes.Count)
			{
				Debug.Log("Scene '" + scene + "' couldn't be loaded: it is not in the build settings");
				return;
			}
			foreach (var go in objects.ToList()) if (!go.keep) Object.Destroy(go);
			Application.loadedLevelName = scenes[index].name;
			Application.loadedLevel = index;
			Time.timeSinceLevelLoad = 0;
			int first = objects.Count;
			building = true;
			if (scenes[index].build == null) Debug.Log("Scene " + scenes[index].name + " has no builder here: it loads empty");
			else scenes[index].build();
			building = false;
			foreach (var go in objects.Skip(first).Where(g => g.activeSelf).ToList())
				foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) if (!mb.awoken) Enable(mb);
			foreach (var mb in Behaviours()) Call(mb, "OnLevelWasLoaded", index);
		}

		public static void Frame(float dt)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			now += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			// Start comes before the first Update, also for what another Start turns on.
			for (List<MonoBehaviour> fresh; (fresh = Behaviours().Where(mb => !mb.started && mb.enabled).ToList()).Count > 0;)
				foreach (var mb in fresh)
					if (!mb.started && Live(mb))
					{
						mb.started = true;
						if (Call(mb, "Start") is IEnumerator steps) StartCoroutine(mb, steps);
					}
			foreach (var (a, b) in touching.ToList())
				if (Touchable(a, b)) { Send(a, "OnTriggerStay", Col(b)); Send(b, "OnTriggerStay", Col(a)); }
			foreach (var mb in Behaviours()) if (mb.started && Live(mb)) Call(mb, "Update");
			foreach (var r in routines.ToList()) if (r.frame < frame && now >= r.at - 1e-6 && routines.Contains(r)) Step(r);
			foreach (var r in invokes.ToList())
				if (now >= r.at - 1e-6 && invokes.Remove(r)) Call(r.owner, r.method);
			foreach (var mb in Behaviours()) if (mb.started && Live(mb)) Call(mb, "LateUpdate");
			if (pending != null) Load(pending);
		}

		// Two objects start (or stop) touching: both get the trigger message with the other's collider.
		public static void Touch(GameObject a, GameObject b, bool start)
		{
			if (start) touching.Add((a, b));
			else touching.RemoveAll(p => p == (a, b) || p == (b, a));
			if (!Touchable(a, b)) return;
			string message = start ? "OnTriggerEnter" : "OnTriggerExit";
			Send(a, message, Col(b));
			Send(b, message, Col(a));
		}

		public static void Reset()
		{
			foreach (var go in objects.ToList()) go.MarkDestroyed();
			routines.Clear();
			invokes.Clear();
			touching.Clear();
			pending = null;
			now = frame = 0;
			Time.timeScale = 1;
			Time.deltaTime = Time.timeSinceLevelLoad = 0;
			Application.loadedLevelName = "";
			Application.platform = RuntimePlatform.Android;
		}

		internal static void Enable(MonoBehaviour mb)
		{
			if (mb.destroyed) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			Call(mb, "OnEnable");
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}

		internal static void StopCoroutines(GameObject go) { routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, go)); }

		internal static void Forget(GameObject go)
		{
			StopCoroutines(go);
			invokes.RemoveAll(r => ReferenceEquals(r.owner.gameObject, go));
			touching.RemoveAll(p => ReferenceEquals(p.a, go) || ReferenceEquals(p.b, go));
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time)
		{
			if (Method(owner.GetType(), method) == null)
				Debug.Log("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called.");
			else invokes.Add(new Routine { owner = owner, method = method, at = now + time });
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out var m))
				methods[(type, name)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == name);
			return m;
		}

		// A script's exception is logged, as Unity does, and the frame goes on.
		internal static object Call(MonoBehaviour mb, string name, object arg = null)
		{
			var m = Method(mb.GetType(), name);
			try { return m?.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (Exception e) { Report(mb, name, (e as TargetInvocationException)?.InnerException ?? e); return null; }
		}

		static void Report(MonoBehaviour mb, string name, Exception e)
		{
			Debug.Log(e.GetType().Name + ": " + e.Message + " (" + mb.GetType().Name + "." + name + ")");
		}

		static void Step(Routine r)
		{
			r.frame = frame;
			bool more;
			try { more = r.steps.MoveNext(); }
			catch (Exception e) { Report(r.owner, "coroutine", e); more = false; }
			// Only WaitForSeconds delays a routine by time; any other yielded value resumes it on
			// a later frame. A yielded IEnumerator is not run as a nested coroutine here, unlike
			// Unity, which runs it.
			if (!more) routines.Remove(r);
			else r.at = now + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(mb => mb.awoken).ToList();
		}

		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.gameObject.activeSelf && mb.enabled; }

		static bool Touchable(GameObject a, GameObject b)
		{
			return !a.destroyed && !b.destroyed && a.activeSelf && b.activeSelf && Col(a).enabled && Col(b).enabled;
		}

		/// <summary>
		/// An object without a Collider gets one added here, so trigger messages reach objects
		/// Unity would never send them to; Unity needs a collider on both objects and a Rigidbody
		/// on one.
		/// </summary>
		static Collider Col(GameObject go) { return go.GetComponent<Collider>() ?? go.AddComponent<Collider>(); }

		static void Send(GameObject go, string message, Collider other)
		{
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) Call(mb, message, other);
		}
	}
}
