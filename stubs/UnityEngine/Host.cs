// Stand-in for the engine (UnityEngine): Host, the driver that the start and the tests use, and the
// engine's world: the object registry, messages found by name, the frame loop, cloning and scene loading.
#pragma warning disable SYSLIB0050
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>One entry per AudioSource.Play/PlayOneShot: the clip name, plus " (muted)" when muted or silent.</summary>
		public static readonly List<string> Sounds = new List<string>();
		/// <summary>Exceptions thrown inside scripts' messages and coroutines (also written to stderr).</summary>
		public static readonly List<string> Errors = new List<string>();
		/// <summary>Every Application.OpenURL, in order.</summary>
		public static readonly List<string> URLs = new List<string>();
		public static bool Quit;
		public static string SceneName { get; internal set; }
		/// <summary>Every live GameObject, inactive ones too, prefabs excluded.</summary>
		public static List<GameObject> Objects { get { Transform h = World.Holder.transform; return World.objects.FindAll(g => !g.dead && g.transform.root != h); } }

		/// <summary>A fresh world: no objects, no scenes, time 0, PlayerPrefs read from prefsPath (saved there on change).</summary>
		public static void Reset(string prefsPath) { World.Reset(); PlayerPrefs.Load(prefsPath); }
		public static void RegisterScene(string name, Action build) { World.scenes[name] = build; }
		/// <summary>Runs frames of 1/60 s (times Time.timeScale); stops early after Application.Quit.</summary>
		public static void Frame(int count = 1) { for (int i = 0; i < count && !Quit; i++) World.Step(); }
		/// <summary>Keeps go under the inactive prefab holder: it neither runs nor is found; Instantiate it.</summary>
		public static GameObject Prefab(GameObject go) { go.transform.SetParent(World.Holder.transform, false); return go; }
		public static void SetMouse(bool held, Vector3 position) { Input.held = held; Input.mousePosition = position; }
		public static void SetKey(KeyCode key, bool held) { if (held) Input.keys.Add(key); else Input.keys.Remove(key); }
	}

	internal static class World
	{
		internal sealed class Call { public MonoBehaviour b; public string name; public float due; public int frame; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Call> invokes = new List<Call>();
		internal static readonly List<(Object o, float due)> doomed = new List<(Object, float)>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<(string name, bool additive)> loads = new List<(string, bool)>();
		internal static bool building;
		static GameObject holder;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<Type, List<FieldInfo>> serFields = new Dictionary<Type, List<FieldInfo>>();
		/// <summary>
		/// OnRenderImage always gets these same two 480 by 800 textures, whatever the screen, while
		/// Unity passes the camera's rendered image at the camera's size.
		/// </summary>
		static readonly RenderTexture screenIn = new RenderTexture(480, 800, 24), screenOut = new RenderTexture(480, 800, 24);

		internal static GameObject Holder
		{
			get
			{
				if (holder == null) holder = new GameObject("Prefabs") { mActive = false, keep = true };
				return holder;
			}
		}

		internal static void Reset()
		{
			foreach (GameObject g in objects) { g.dead = true; foreach (Component c in g.comps) c.dead = true; }
			objects.Clear(); behaviours.Clear(); colliders.Clear(); bodies.Clear(); coroutines.Clear(); invokes.Clear();
			doomed.Clear(); scenes.Clear(); loads.Clear(); Physics.contacts.Clear();
			holder = null; building = false;
			Time.Reset(); Input.Reset(); Random.seed = 1;
			Host.Quit = false; Host.SceneName = null; Host.Sounds.Clear(); Host.Errors.Clear(); Host.URLs.Clear();
		}

		internal static void Register(Component c)
		{
			if (c is MonoBehaviour b) behaviours.Add(b);
			else if (c is Collider k) colliders.Add(k);
			else if (c is Rigidbody r) bodies.Add(r);
		}

		// ---- messages
		internal static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (x.Name == name && !x.IsGenericMethodDefinition) { m = x; break; }
			return methods[(type, name)] = m;
		}

		/// <summary>Calls the script's method of that name (most derived first); exceptions are recorded, not thrown.</summary>
		internal static bool Send(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = Find(b.GetType(), name);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] a = new object[ps.Length];
			for (int i = 0; i < a.Length; i++) a[i] = i < args.Length ? args[i] : ps[i].HasDefaultValue ? ps[i].DefaultValue : null;
			try
			{
				if (m.Invoke(b, a) is IEnumerator e) b.StartCoroutine(e);
			}
			catch (TargetInvocationException e) { Report(e.InnerException, b.GetType().Name + "." + name); }
			catch (ArgumentException e) { Report(e, b.GetType().Name + "." + name); }
			return true;
		}

		internal static void Report(Exception e, string where)
		{
			Host.Errors.Add(where + ": " + e.GetType().Name + ": " + e.Message);
			Console.Error.WriteLine(where + ": " + e);
		}

		// ---- life cycle
		internal static void AwakeComp(Component c)
		{
			if (building || c.dead || !(c is MonoBehaviour b) || b.awoken) return;
			b.awoken = true;
			Send(b, "Awake");
			if (b.enabled && !b.dead && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
		}

		static void AwakeTree(GameObject g)
		{
			if (g.dead || !g.activeInHierarchy) return;
			foreach (Component c in g.comps.ToArray()) AwakeComp(c);
			foreach (Transform t in g.transform.children.ToArray()) AwakeTree(t.gameObject);
		}

		internal static void ActiveChanged(GameObject g, bool before)
		{
			bool now = g.activeInHierarchy;
			if (now != before) Activate(g, now);
		}

		static void Activate(GameObject g, bool on)
		{
			foreach (Component c in g.comps.ToArray())
			{
				if (!(c is MonoBehaviour b) || b.dead) continue;
				if (on) { if (!b.awoken) AwakeComp(b); else if (b.enabled) Send(b, "OnEnable"); }
				else { if (b.awoken && b.enabled) Send(b, "OnDisable"); b.StopAllCoroutines(); }
			}
			foreach (Transform t in g.transform.children.ToArray())
				if (!t.dead && t.gameObject.mActive && t.gameObject.activeInHierarchy == on) Activate(t.gameObject, on);
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			if (o is GameObject g)
			{
				var all = new List<GameObject>();
				Subtree(g.transform, all);
				foreach (GameObject x in all)
					if (x.activeInHierarchy)
						foreach (Component c in x.comps.ToArray()) if (c is MonoBehaviour b && b.awoken && b.enabled && !b.dead) Send(b, "OnDisable");
				foreach (GameObject x in all)
					foreach (Component c in x.comps.ToArray()) if (c is MonoBehaviour b && b.awoken && !b.dead) Send(b, "OnDestroy");
				g.transform.Link(null);
				foreach (GameObject x in all) { x.dead = true; foreach (Component c in x.comps) c.dead = true; }
			}
			else if (o is Component c)
			{
				// Destroying a Transform is silently ignored here, while Unity also refuses it but
				// logs an error telling you to destroy the GameObject instead.
				if (c is Transform) return;
				if (c is MonoBehaviour b && b.awoken)
				{
					if (b.enabled && c.gameObject.activeInHierarchy) Send(b, "OnDisable");
					Send(b, "OnDestroy");
				}
				c.gameObject.comps.Remove(c);
				c.dead = true;
			}
			else o.dead = true;
		}

		static void Subtree(Transform t, List<GameObject> all) { all.Add(t.gameObject); foreach (Transform c in t.children) Subtree(c, all); }

		// ---- coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (!b.gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + b.name + "' is inactive!"); return null; }
			var co = new Coroutine { owner = b, name = name };
			co.stack.Push(routine);
			coroutines.Add(co);
			Resume(co);
			return co;
		}

		static void Resume(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(e, co.owner.GetType().Name + " coroutine " + co.name); co.done = true; return; }
				if (co.done) return;
				if (!more) { co.stack.Pop(); co.done = co.stack.Count == 0; continue; }
				object y = top.Current;
				if (y is IEnumerator inner) { co.stack.Push(inner); continue; }
				co.wait = y;
				co.frame = Time.frameCount;
				if (y is WaitForSeconds w) co.until = Time.time + w.seconds;
				return;
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.dead || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				object y = co.wait;
				bool ready = y is WaitForEndOfFrame ? endOfFrame
					: !endOfFrame && co.frame < Time.frameCount && (y is WaitForSeconds ? Time.time >= co.until : !(y is Coroutine c) || c.done);
				if (ready) Resume(co);
			}
		}

		static void RunInvokes()
		{
			foreach (Call c in invokes.ToArray())
			{
				if (c.b.dead) { invokes.Remove(c); continue; }
				if (c.frame >= Time.frameCount || Time.time < c.due) continue;
				invokes.Remove(c);
				Send(c.b, c.name);
			}
		}

		// ---- the frame
		internal static void Step()
		{
			Time.Advance();
			Input.Advance();
			for (bool again = true; again;)
			{
				again = false;
				foreach (MonoBehaviour b in behaviours.ToArray())
					if (!b.started && b.awoken && Runs(b)) { b.started = again = true; Send(b, "Start"); }
			}
			Pass("Update");
			RunCoroutines(false);
			RunInvokes();
			// Physics runs exactly once per frame here, after Update and the coroutines; Unity
			// runs its fixed-step physics with FixedUpdate before Update, zero or several times in
			// a frame.
			Physics.Step();
			Pass("LateUpdate");
			// OnGUI is sent once per frame here, while Unity sends it once per GUI event, so at
			// least a layout and a repaint call each frame.
			Pass("OnGUI");
			// Unity renders cameras, and so calls OnRenderImage, before OnGUI, the reverse of the
			// order used here.
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && Runs(b) && Find(b.GetType(), "OnRenderImage") != null && b.GetComponent<Camera>() is Camera cam && cam.enabled)
					Send(b, "OnRenderImage", screenIn, screenOut);
			RunCoroutines(true);
			for (int i = 0; i < doomed.Count; i++)
				if (Time.time >= doomed[i].due) { Object o = doomed[i].o; doomed.RemoveAt(i--); DestroyNow(o); }
			objects.RemoveAll(g => g.dead); behaviours.RemoveAll(b => b.dead); colliders.RemoveAll(c => c.dead); bodies.RemoveAll(r => r.dead);
			coroutines.RemoveAll(c => c.done); invokes.RemoveAll(c => c.b.dead);
			Load();
		}

		static bool Runs(MonoBehaviour b) { return !b.dead && b.enabled && b.gameObject.activeInHierarchy; }
		static void Pass(string message) { foreach (MonoBehaviour b in behaviours.ToArray()) if (b.started && Runs(b)) Send(b, message); }

		// ---- scenes
		static void Load()
		{
			var pending = loads.ToArray();
			loads.Clear();
			foreach (var (name, additive) in pending)
			{
				if (!scenes.TryGetValue(name, out Action build)) { Report(new ArgumentException("Scene '" + name + "' is not registered"), "Application.LoadLevel"); continue; }
				if (!additive)
				{
					foreach (GameObject g in objects.ToArray()) if (!g.dead && g.transform.parent == null && !g.keep) DestroyNow(g);
					foreach (Transform t in Holder.transform.children.ToArray()) DestroyNow(t.gameObject);
				}
				Host.SceneName = name;
				int first = objects.Count;
				building = true;
				try { build(); }
				catch (Exception e) { Report(e, "scene " + name); }
				building = false;
				foreach (GameObject g in objects.GetRange(first, objects.Count - first))
					if (!g.dead && g.activeInHierarchy) foreach (Component c in g.comps.ToArray()) AwakeComp(c);
			}
		}

		// ---- cloning
		internal static Object Clone(Object original)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) { Object o = original.Copy(); o.name = original.name + "(Clone)"; return o; }
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			bool was = building;
			building = true;
			GameObject root = CopyTree(src, map);
			foreach (var kv in new List<KeyValuePair<object, object>>(map))
				if (kv.Key is Component c && !(c is Transform)) CopyFields(c, kv.Value, map, 0);
			root.name = src.name + "(Clone)";
			root.transform.localPosition = src.transform.position;
			root.transform.localRotation = src.transform.rotation;
			building = was;
			AwakeTree(root);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject g, Dictionary<object, object> map)
		{
			var n = new GameObject(g.name) { tag = g.tag, layer = g.layer, mActive = g.mActive };
			map[g] = n;
			map[g.transform] = n.transform;
			n.transform.localPosition = g.transform.localPosition;
			n.transform.localRotation = g.transform.localRotation;
			n.transform.localScale = g.transform.localScale;
			foreach (Component c in g.comps)
				if (!(c is Transform) && !c.dead) map[c] = n.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform t in g.transform.children) CopyTree(t.gameObject, map).transform.Link(n.transform);
			return n;
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
		{
			foreach (FieldInfo f in SerFields(src.GetType())) f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
		}

		/// <summary>Copies a serialized value; references into the cloned hierarchy point at the clones.</summary>
		static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
			if (v is Events.UnityEventBase ev) return ev.Copy(x => x != null && map.TryGetValue(x, out object mx) ? mx : x);
			if (v is Array a)
			{
				Array r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return r;
			}
			if (v is IList l && v.GetType().IsGenericType)
			{
				var r = (IList)New(v.GetType());
				foreach (object x in l) r.Add(CopyValue(x, map, depth));
				return r;
			}
			if (!IsSerClass(v.GetType()) || depth > 7) return v;
			object n = New(v.GetType());
			CopyFields(v, n, map, depth + 1);
			return n;
		}

		static object New(Type t)
		{
			try { return Activator.CreateInstance(t, true); }
			catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
		}

		/// <summary>The fields the engine serializes: public or [SerializeField] ones of serializable types (all of the engine's own).</summary>
		static List<FieldInfo> SerFields(Type type)
		{
			if (serFields.TryGetValue(type, out List<FieldInfo> l)) return l;
			l = new List<FieldInfo>();
			for (Type c = type; c != null && c != typeof(object); c = c.BaseType)
				foreach (FieldInfo f in c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.Attributes & FieldAttributes.NotSerialized) == 0 && !f.IsInitOnly && (c.Assembly == typeof(World).Assembly
						|| (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && IsSerType(f.FieldType)))
						l.Add(f);
			return serFields[type] = l;
		}

		static bool IsSerType(Type t)
		{
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsSerClass(t)
				|| t.IsArray && t.GetArrayRank() == 1 && IsSerType(t.GetElementType())
				|| t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && IsSerType(t.GetGenericArguments()[0]);
		}

		static bool IsSerClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Object).IsAssignableFrom(t)
				&& !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");
		}

		/// <summary>Null serialized strings, lists, arrays and [Serializable] objects start as empty values.</summary>
		internal static void Fill(object o, int depth)
		{
			if (depth > 7) return;
			foreach (FieldInfo f in SerFields(o.GetType()))
			{
				Type t = f.FieldType;
				object v = f.GetValue(o);
				if (v == null)
				{
					if (t == typeof(string)) v = "";
					else if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
					else if (IsSerClass(t) || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) v = New(t);
					else continue;
					f.SetValue(o, v);
				}
				if (IsSerClass(t)) Fill(v, depth + 1);
			}
		}
	}
}
