// Stand-in for the engine (UnityEngine.UI, UnityEngine.Events, UnityEngine.SceneManagement,
// UnityEngine.Networking): menu widgets as plain values; a Button's onClick calls what was wired to it.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	[Serializable]
	public abstract class UnityEventBase
	{
		internal abstract UnityEventBase Copy(Func<object, object> remap);
		internal static T Rebind<T>(T d, Func<object, object> remap) where T : Delegate
		{
			object target = remap(d.Target);
			return target == d.Target ? d : (T)Delegate.CreateDelegate(typeof(T), target, d.Method);
		}
	}

	/// <summary>Listeners are called in order; an exception in one is recorded in Host.Errors and the rest still run.</summary>
	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke()
		{
			foreach (UnityAction a in calls.ToArray())
			{
				try { a(); }
				catch (Exception e) { World.Report(e, "UnityEvent " + a.Method.DeclaringType.Name + "." + a.Method.Name); }
			}
		}
		internal override UnityEventBase Copy(Func<object, object> remap)
		{
			var e = (UnityEvent)MemberwiseClone();
			e.calls = calls.ConvertAll(a => Rebind(a, remap));
			return e;
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}
	public class Text : Graphic
	{
		public string text;
	}
	public class Image : Graphic
	{
		public Sprite sprite;
	}
	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Selectable : MonoBehaviour
	{
		public Graphic targetGraphic;
		/// <summary>The target graphic as an Image (the object's own Graphic when none was set).</summary>
		public Image image
		{
			get { if (targetGraphic == null) targetGraphic = GetComponent<Graphic>(); return targetGraphic as Image; }
			set { targetGraphic = value; }
		}
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		public float value;
	}
}

namespace UnityEngine.SceneManagement
{
	// app.cs imports this namespace; nothing of it is called.
	internal static class SceneManagementNamespace { }
}

namespace UnityEngine.Networking
{
	// app.cs imports this namespace; nothing of it is called.
	internal static class NetworkingNamespace { }
}
