// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform):
// flat, no parent/child. Engine.cs runs the lifecycle, coroutines, Invoke, scenes and triggers.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>
		/// Destruction takes effect at once here and calls no OnDestroy, while Unity destroys at
		/// the end of the current frame and calls OnDestroy.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			else if (o is GameObject go && !go.destroyed)
			{
				if (go.activeSelf) go.Disable();
				go.MarkDestroyed();
				Engine.Forget(go);
			}
		}

		public static void DontDestroyOnLoad(Object o) { ((o as Component)?.gameObject ?? (GameObject)o).keep = true; }

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour mb && activeSelf && !Engine.building) Engine.Enable(mb);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value)
		{
			if (value == activeSelf || destroyed) return;
			if (!value) Disable();
			activeSelf = value;
			if (value && !Engine.building) foreach (var mb in components.OfType<MonoBehaviour>().ToList()) Engine.Enable(mb);
		}

		internal void Disable()
		{
			foreach (var mb in components.OfType<MonoBehaviour>().ToList()) if (mb.awoken) Engine.Call(mb, "OnDisable");
			Engine.StopCoroutines(this);
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			foreach (var c in components) c.destroyed = true;
			Engine.objects.Remove(this);
		}

		public bool CompareTag(string t) { return tag == t; }

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name); }

		public static GameObject FindWithTag(string t) { return Engine.objects.FirstOrDefault(g => g.activeSelf && g.tag == t); }

		// As in Unity, an inactive object gets no message.
		public void SendMessage(string method, object arg = null)
		{
			if (!activeSelf) return;
			var receivers = components.OfType<MonoBehaviour>().Where(mb => Engine.Method(mb.GetType(), method) != null).ToList();
			if (receivers.Count == 0) Debug.Log("SendMessage " + method + " has no receiver!");
			foreach (var mb in receivers) Engine.Call(mb, method, arg);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting enabled is a plain field write here, so no OnEnable or OnDisable runs, unlike
		/// Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public void Invoke(string method, float time) { Engine.Invoke(this, method, time); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}
}
