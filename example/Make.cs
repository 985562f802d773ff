// Builder helpers shared by the scene builders: they make what a scene file would hold.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Make
{
	/// <summary>A named object under parent (null: the scene's root) with the given components.</summary>
	public static GameObject Obj(string name, Transform parent = null, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>A named object under parent with one component T; returns the component.</summary>
	public static T Add<T>(string name, Transform parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	public static GUIText Text(string name, Transform parent, string text = "")
	{
		GUIText t = Add<GUIText>(name, parent);
		t.text = text;
		return t;
	}

	public static TextMesh Mesh(string name, Transform parent, string text = "")
	{
		TextMesh t = Add<TextMesh>(name, parent);
		t.text = text;
		return t;
	}

	public static Text UIText(string name, Transform parent, string text = "")
	{
		Text t = Add<Text>(name, parent);
		t.text = text;
		return t;
	}

	/// <summary>A menu Button under parent with a child UI Text label.</summary>
	public static Button Button(string name, Transform parent, string label = null)
	{
		Button b = Add<Button>(name, parent);
		b.gameObject.AddComponent<Image>();
		if (label != null) UIText(name + "Text", b.transform, label);
		return b;
	}

	/// <summary>A GUIItem (T: GUIItem, GUIItemButton, GUIItemImage) named name under parent.</summary>
	public static T Item<T>(string name, Transform parent) where T : GUIItem
	{
		return Add<T>(name, parent);
	}

	/// <summary>A screen prefab: an object named name with manager T and a GUIItemButton child per button name.</summary>
	public static T Screen<T>(string name, params string[] buttons) where T : GUIItemsManager
	{
		T m = Add<T>(name);
		foreach (string b in buttons) Item<GUIItemButton>(b, m.transform);
		Host.Prefab(m.gameObject);
		return m;
	}

	/// <summary>The GUIItem child of screen (or any object) named name.</summary>
	public static T Get<T>(Component parent, string name) where T : Component
	{
		foreach (T c in parent.GetComponentsInChildren<T>(true)) if (c.name == name) return c;
		return null;
	}

	public static GameObject Prefab(GameObject go)
	{
		return Host.Prefab(go);
	}

	public static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger = false)
	{
		BoxCollider b = go.AddComponent<BoxCollider>();
		b.center = center;
		b.size = size;
		b.isTrigger = trigger;
		return b;
	}

	public static Texture2D Tex(string name)
	{
		return new Texture2D(2, 2) { name = name };
	}

	public static Material Mat(string name)
	{
		return new Material(Shader.Find("Diffuse")) { name = name, mainTexture = Tex(name) };
	}

	public static Sprite Sprite(string name)
	{
		Sprite s = UnityEngine.Sprite.Create(Tex(name), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
		s.name = name;
		return s;
	}

	public static AudioClip Clip(string name)
	{
		return AudioClip.Create(name, 44100, 1, 44100, false);
	}

	/// <summary>Sets a private serialized field (a [SerializeField] the inspector fills) of target by name.</summary>
	public static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
	}
}
