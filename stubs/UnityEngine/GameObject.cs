// Stand-in for the engine (UnityEngine): GameObject and Component (components, activity, find, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool mActive = true, keep;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			World.objects.Add(this);
			Attach(new Transform());
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return (Transform)comps[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy
		{
			get { for (Transform t = transform; t != null; t = t.parent) if (!t.gameObject.mActive) return false; return true; }
		}

		public void SetActive(bool value)
		{
			if (mActive == value || dead) return;
			bool before = activeInHierarchy;
			mActive = value;
			World.ActiveChanged(this, before);
		}

		internal Component Attach(Component c) { c.go = this; comps.Add(c); World.Register(c); return c; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			for (Type t = type; t != null; t = t.BaseType)
				foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), false))
					if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = Attach((Component)Activator.CreateInstance(type, true));
			World.Fill(c, 0);
			if (activeInHierarchy) World.AwakeComp(c);
			return c;
		}

		public T GetComponent<T>() { foreach (Component c in comps) if (c is T t && !c.dead) return t; return default(T); }
		public Component GetComponent(Type type) { foreach (Component c in comps) if (type.IsInstanceOfType(c) && !c.dead) return c; return null; }
		public T[] GetComponents<T>() { var l = new List<T>(); foreach (Component c in comps) if (c is T t && !c.dead) l.Add(t); return l.ToArray(); }
		public T GetComponentInChildren<T>() { T[] a = GetComponentsInChildren<T>(); return a.Length > 0 ? a[0] : default(T); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var l = new List<T>();
			Collect(transform, l, includeInactive);
			return l.ToArray();
		}
		static void Collect<T>(Transform t, List<T> l, bool inactive)
		{
			if (!inactive && !t.gameObject.activeInHierarchy) return;
			foreach (Component c in t.gameObject.comps) if (c is T x && !c.dead) l.Add(x);
			foreach (Transform ch in t.children) Collect(ch, l, inactive);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent) { T c = t.gameObject.GetComponent<T>(); if (c != null && t.gameObject.activeInHierarchy) return c; }
			return default(T);
		}


		/// <summary>Calls the method on every script of this object (active objects only).</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			// A method name that no script on the object defines is skipped silently here, whereas
			// Unity's SendMessage by default logs a no-receiver error.
			foreach (Component c in comps.ToArray())
				if (c is MonoBehaviour b && !b.dead) World.Send(b, methodName, value == null ? new object[0] : new[] { value });
		}

		public static GameObject Find(string name)
		{
			// Only whole-name equality is tested, so a path such as "a/b" finds nothing here,
			// whereas Unity's GameObject.Find also accepts a hierarchy path.
			foreach (GameObject g in World.objects.ToArray()) if (!g.dead && g.name == name && g.activeInHierarchy) return g;
			return null;
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		/// <summary>
		/// Any string is compared, and a tag that is not defined simply gives false here, whereas
		/// Unity reports an error for a tag not defined in the project.
		/// </summary>
		public bool CompareTag(string tag) { return gameObject.tag == tag; }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
	}
}
