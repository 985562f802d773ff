// Stand-in for the engine (UnityEngine): the base Object with the engine's null rule for destroyed
// objects, Instantiate, Destroy, Find*, the script attributes and Debug.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum HideFlags { HideAndDontSave = 61 }

	public class Object
	{
		[NonSerialized] internal bool dead;
		string mName = "";
		public HideFlags hideFlags;

		public virtual string name { get { return mName; } set { mName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.dead; }
		public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>Clones the object's whole hierarchy as "name(Clone)" at the original's world position, with no parent.</summary>
		public static T Instantiate<T>(T original) where T : Object { return (T)World.Clone(original); }
		internal virtual Object Copy() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj, float t = 0f) { if (!IsNull(obj)) World.doomed.Add((obj, Time.time + t)); }
		public static void DestroyImmediate(Object obj) { World.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (g != null) g.transform.root.gameObject.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { Object[] a = FindObjectsOfType(type); return a.Length > 0 ? a[0] : null; }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject g in World.objects.ToArray())
				if (!g.dead && g.activeInHierarchy)
				{
					if (type.IsInstanceOfType(g)) found.Add(g);
					foreach (Component c in g.comps) if (type.IsInstanceOfType(c)) found.Add(c);
				}
			Array a = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) a.SetValue(found[i], i);
			return (Object[])a;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	/// <summary>Silent: the start prints the screen, not the log.</summary>
	public static class Debug
	{
		/// <summary>
		/// Both methods discard the message in this stub, unlike Unity, which writes it to the
		/// console and log file.
		/// </summary>
		public static void Log(object message) { }
		public static void LogError(object message) { }
	}
}
