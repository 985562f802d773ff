// The start's engine part: boots the scenes, turns typed commands into taps, swipes and keys, and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using GreedyGame.Runtime.Common;

public static class Start
{
	/// <summary>
	/// Frames run after a tap, swipe or back so the game can react before the screen is printed.
	/// </summary>
	const int Settle = 40;
	/// <summary>
	/// Set only by the quit command; Done is also true once Host.Quit is.
	/// </summary>
	static bool mQuit;

	public static bool Done { get { return mQuit || Host.Quit; } }

	/// <summary>
	/// Resets Host with the prefs path, clears static state an earlier boot may have left (network
	/// flag, requests, ad heads), registers the scenes before Loading is loaded, then runs two
	/// frames.
	/// </summary>
	public static void Boot(string prefsPath)
	{
		Host.Reset(prefsPath);
		mQuit = false;
		UIStateManager.Online = true;
		ExternalInterfaceHandler.Instance.Requests.Clear();
		GreedyAdManager.Instance.RemoveAllAdHead();
		Scenes.RegisterAll();
		Application.LoadLevel("Loading");
		Host.Frame(2);
	}

	/// <summary>
	/// Splits at the first space into a lower-cased verb and an argument that keeps its case: Tap
	/// Play Button gives verb tap and argument Play Button. Handled commands return the screen,
	/// quit an empty string, anything else the usage line.
	/// </summary>
	public static string Run(string command)
	{
		string[] w = command.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string verb = w.Length > 0 ? w[0].ToLowerInvariant() : "", arg = w.Length > 1 ? w[1].Trim() : "";
		int n;
		if (verb == "tap" && arg != "")
		{
			// Both lookups take the last live match; a GUIItem of that name wins over a Button,
			// which is clicked only when no GUIItem matches.
			GUIItem item = Live<GUIItem>().LastOrDefault(i => i.name == arg);
			Button button = Live<Button>().LastOrDefault(b => b.name == arg);
			if (item != null) item.gameObject.SendMessage("OnMouseUpAsButton");
			else if (button != null) button.onClick.Invoke();
			else return "no \"" + arg + "\" on screen\n";
			Host.Frame(Settle);
		}
		else if (verb == "swipe" && Dirs.ContainsKey(arg))
		{
			// Presses at the screen's centre and drags a quarter of its height over three held
			// frames before releasing: with height 480, up goes from y 240 through 300 to 360.
			Vector3 c = new Vector3(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f, 0f);
			Vector3 d = Dirs[arg] * (UnityEngine.Screen.height / 4f);
			Host.SetMouse(true, c); Host.Frame();
			Host.SetMouse(true, c + d * 0.5f); Host.Frame();
			Host.SetMouse(true, c + d); Host.Frame();
			Host.SetMouse(false, c + d); Host.Frame(Settle);
		}
		else if (verb == "back" && arg == "")
		{
			Host.SetKey(KeyCode.Escape, true); Host.Frame();
			Host.SetKey(KeyCode.Escape, false); Host.Frame(Settle);
		}
		else if (verb == "wait" && int.TryParse(arg, out n) && n >= 0) Host.Frame(n);
		else if (verb == "network" && (arg == "on" || arg == "off"))
		{
			UIStateManager.Online = arg == "on";
			Host.Frame();
		}
		else if (verb == "quit" && arg == "") { mQuit = true; return ""; }
		else return "unknown command \"" + command.Trim() + "\" (tap NAME | swipe left|right|up|down | back | wait N | network on|off | quit)\n";
		return Screen();
	}

	/// <summary>
	/// Keys are lower case and the argument isn't lower-cased, so swipe Left falls through to the
	/// usage line.
	/// </summary>
	static readonly Dictionary<string, Vector3> Dirs = new Dictionary<string, Vector3> {
		{ "left", Vector3.left }, { "right", Vector3.right }, { "up", Vector3.up }, { "down", Vector3.down } };

	/// <summary>Components T on live active objects (enabled ones, for behaviours).</summary>
	static IEnumerable<T> Live<T>() where T : Component
	{
		// The list is copied first because the enumeration is lazy; destroyed objects compare
		// equal to null and are skipped.
		foreach (GameObject go in Host.Objects.ToList())
		{
			if (go == null || !go.activeInHierarchy) continue;
			foreach (T c in go.GetComponents<T>())
				if (!(c is Behaviour) || (c as Behaviour).enabled) yield return c;
		}
	}

	/// <summary>
	/// Prints the scene, each live screen manager with its own GUIItems, one line per non-empty
	/// group of buttons, texts, images and the rest, and the game's state when a GameManager with a
	/// score handler exists.
	/// </summary>
	public static string Screen()
	{
		var s = new System.Text.StringBuilder();
		s.Append("scene: ").Append(Host.SceneName);
		if (UIStateManager.Manager != null && Host.SceneName == UIStateManager.MenuScene)
			s.Append(" (page ").Append(UIStateManager.Manager.CurrentPage).Append(", currency ").Append(UIStateManager.Manager.currencyType).Append(")");
		s.AppendLine();
		// State shows only when not Settled; each item is listed under its nearest manager, so a
		// nested manager's items appear only there, and an asterisk marks the active tab.
		foreach (GUIItemsManager m in Live<GUIItemsManager>().Where(m => !(m is AudioHandler)))
			s.Append("screen ").Append(m.name).Append(m.meState == eGUI_ITEMS_MANAGER_STATE.Settled ? "" : " (" + m.meState + ")")
				.Append(m.TakesInput ? "" : " (no input)").Append(": ").AppendLine(string.Join(", ", m.GetComponentsInChildren<GUIItem>()
				.Where(i => i.GetComponentInParent<GUIItemsManager>() == m).Select(i => i.name + (i._IsActiveTab ? "*" : ""))));
		// A button is dim when its image's blue exceeds its red: (0.5, 0.5, 0.8) is dim, white is
		// not.
		Line(s, "buttons", Live<Button>().Select(b => b.name + (b.image != null && b.image.color.b > b.image.color.r ? " (dim)" : "")));
		Line(s, "stopped", Live<Animator>().Where(a => a.speed == 0).Select(a => a.name));
		Line(s, "texts", Live<GUIText>().Select(t => Show(t, t.text))
			.Concat(Live<TextMesh>().Select(t => Show(t, t.text))).Concat(Live<Text>().Select(t => Show(t, t.text))).Where(t => t != null));
		Line(s, "sliders", Live<Slider>().Select(t => t.name + "=" + t.value.ToString("0.00")));
		Line(s, "images", Live<GUITexture>().Where(t => t.texture != null).Select(t => t.name + "=" + t.texture.name)
			.Concat(Live<RawImage>().Where(t => t.texture != null).Select(t => t.name + "=" + t.texture.name))
			.Concat(Live<Image>().Where(t => t.sprite != null).Select(t => t.name + "=" + t.sprite.name)));
		Line(s, "ad heads", GreedyAdManager.Instance.AdHeads);
		Line(s, "sounds", Host.Sounds);
		// Sounds, opened URLs and requests are cleared once printed, so each shows on one screen
		// only.
		Host.Sounds.Clear();
		Line(s, "opened", Host.URLs);
		Host.URLs.Clear();
		Line(s, "requests", ExternalInterfaceHandler.Instance.Requests);
		ExternalInterfaceHandler.Instance.Requests.Clear();
		GameManager g = GameManager.instance;
		if (g != null && g._ScoreHandler != null)
			s.AppendFormat("game: {0}, lane {1}, distance {2:0}, coins {3} (total {4}), power-up {5}\n", g._eGamestates,
				g._PlayerController != null ? g._PlayerController._PlayerPathStatus + ", " + g._PlayerController._PlayerActionState : "-", g._ScoreHandler._fDisplayDistance,
				g._ScoreHandler._TotalCoinsCount, g._ScoreHandler._CompleteCollectableCoins,
				g._PowerUpGenerator != null ? g._PowerUpGenerator._PowerUps.ToString() : "-");
		return s.ToString();
	}

	static string Show(Component c, string text)
	{
		// Empty text gives null, which the texts line drops; newlines become spaces so each text
		// stays on one line.
		return string.IsNullOrEmpty(text) ? null : c.name + "=\"" + text.Replace("\n", " ") + "\"";
	}

	static void Line(System.Text.StringBuilder s, string title, IEnumerable<string> items)
	{
		if (items.Any()) s.Append(title).Append(": ").AppendLine(string.Join(", ", items));
	}
}
