// Stand-in for the engine (UnityEngine): Behaviour and MonoBehaviour (life cycle state, coroutines,
// Invoke); the frame loop that calls them is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool mEnabled = true;
		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value) return;
				mEnabled = value;
				if (this is MonoBehaviour b && b.awoken && !dead && gameObject.activeInHierarchy) World.Send(b, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string name;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return World.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			MethodInfo m = World.Find(GetType(), methodName);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object r = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return World.StartCoroutine(this, r as IEnumerator, methodName);
		}
		public void StopCoroutine(string methodName) { foreach (Coroutine c in World.coroutines) if (c.owner == (object)this && c.name == methodName) c.done = true; }
		public void StopAllCoroutines() { foreach (Coroutine c in World.coroutines) if (c.owner == (object)this) c.done = true; }

		/// <summary>Calls the method of that name after time seconds of scaled time (not before the next frame).</summary>
		public void Invoke(string methodName, float time) { World.invokes.Add(new World.Call { b = this, name = methodName, due = Time.time + time, frame = Time.frameCount }); }
	}
}
