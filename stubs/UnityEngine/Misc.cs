// Stand-in for the engine (UnityEngine): Time, Input (set by Host), Screen, Application, PlayerPrefs
// (kept in a text file), QualitySettings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>Fixed frames of 1/60 s; deltaTime and time follow timeScale.</summary>
	public static class Time
	{
		const double Step = 1.0 / 60;
		static double mTime;
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		/// <summary>
		/// The step is fixed at 1/60 s here, unlike Unity, where unscaledDeltaTime is the real time
		/// the last frame took.
		/// </summary>
		public static float unscaledDeltaTime { get { return (float)Step; } }
		public static float time { get { return (float)mTime; } }
		public static int frameCount { get; private set; }

		internal static void Advance() { frameCount++; deltaTime = (float)(Step * timeScale); mTime += Step * timeScale; }
		internal static void Reset() { mTime = 0; frameCount = 0; timeScale = 1f; deltaTime = (float)Step; }
		static Time() { Reset(); }
	}

	public enum KeyCode { Escape = 27 }

	/// <summary>Mouse button 0 and keys as Host sets them; Down/Up edges are derived frame by frame.</summary>
	public static class Input
	{
		internal static bool held, prev, down, up;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), prevKeys = new HashSet<KeyCode>(), upKeys = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		public static bool multiTouchEnabled { get; set; }
		/// <summary>
		/// Only button 0 is ever reported as held in this stub, unlike Unity, which also reports
		/// the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return upKeys.Contains(key); }

		internal static void Advance()
		{
			down = held && !prev; up = !held && prev; prev = held;
			upKeys.Clear();
			foreach (KeyCode k in prevKeys) if (!keys.Contains(k)) upKeys.Add(k);
			prevKeys.Clear(); prevKeys.UnionWith(keys);
		}
		internal static void Reset() { held = prev = down = up = false; keys.Clear(); prevKeys.Clear(); upKeys.Clear(); mousePosition = Vector3.zero; }
	}

	public static class Screen
	{
		/// <summary>
		/// Width and height are fixed at 480 by 800 in this stub, unlike Unity, which reports the
		/// actual screen or window size.
		/// </summary>
		public static int width { get { return 480; } }
		public static int height { get { return 800; } }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static bool runInBackground;
		/// <summary>Loads the registered scene at the end of the frame; a normal load destroys the previous scene.</summary>
		public static void LoadLevel(string name) { Queue(name, false); }
		public static void LoadLevelAdditive(string name) { Queue(name, true); }
		static void Queue(string name, bool additive) { if (!World.loads.Contains((name, additive))) World.loads.Add((name, additive)); }
		public static void Quit() { Host.Quit = true; }
		/// <summary>
		/// The URL is only recorded in Host.URLs, unlike Unity, which opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Host.URLs.Add(url); }
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	/// <summary>Values kept in a text file (one "key TAB int|float|string TAB value" a line), written on every change.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		internal static void Load(string file)
		{
			path = file;
			values.Clear();
			if (file == null || !File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] f = line.Split('\t');
				if (f.Length != 3) continue;
				string v = Unescape(f[2]);
				values[Unescape(f[0])] = f[1] == "int" ? int.Parse(v, Inv) : f[1] == "float" ? float.Parse(v, Inv) : (object)v;
			}
		}

		public static void Save()
		{
			if (path == null) return;
			var sb = new StringBuilder();
			foreach (var kv in values)
				sb.Append(Escape(kv.Key)).Append('\t').Append(kv.Value is int ? "int" : kv.Value is float ? "float" : "string")
					.Append('\t').Append(Escape(Convert.ToString(kv.Value, Inv))).Append('\n');
			File.WriteAllText(path, sb.ToString());
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
				sb.Append(s[i] == '\\' && i + 1 < s.Length ? (s[++i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]) : s[i]);
			return sb.ToString();
		}

		static void Set(string key, object value) { values[key] = value; Save(); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
	}
}
