// Stand-in for the engine (UnityEngine): rendering kept as plain values that the start can print
// (renderers, materials, textures, sprites, cameras, GUIText/GUITexture/TextMesh, Animator); nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader in this stub, unlike Unity, where a name that is not found
		/// gives null.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
		public bool isSupported { get { return true; } }
	}

	public class Texture : Object
	{
		public int width, height;
	}
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		/// <summary>
		/// The rect and pivot are ignored in this stub, unlike Unity, which cuts the sprite from
		/// that rect and places it around that pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, name = texture.name }; }
	}

	/// <summary>Properties kept by name ("_MainTex", "_RampTex", "name_Offset" ...).</summary>
	public class Material : Object
	{
		readonly Dictionary<string, object> props;
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; props = new Dictionary<string, object>(); }
		public Material(Material source) { shader = source.shader; name = source.name; props = new Dictionary<string, object>(source.props); }
		internal override Object Copy() { return new Material(this); }

		T Get<T>(string key, T fallback) { return props.TryGetValue(key, out object v) && v is T t ? t : fallback; }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public void SetTexture(string name, Texture value) { props[name] = value; }
		public Texture GetTexture(string name) { return Get<Texture>(name, null); }
		public void SetFloat(string name, float value) { props[name] = value; }
		public void SetTextureOffset(string name, Vector2 value) { props[name + "_Offset"] = value; }
		public Vector2 GetTextureOffset(string name) { return Get(name + "_Offset", Vector2.zero); }
	}

	public static class Graphics
	{
		/// <summary>
		/// Nothing is copied in this stub, unlike Unity, which renders the source into dest through
		/// the material.
		/// </summary>
		public static void Blit(Texture source, RenderTexture dest, Material mat = null) { }
	}

	public static class SystemInfo
	{
		public static bool supportsImageEffects { get { return true; } }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mMaterial;
		[NonSerialized] bool mOwn;
		public Material sharedMaterial { get { return mMaterial; } set { mMaterial = value; mOwn = false; } }
		/// <summary>The renderer's own copy of its material, made on the first read.</summary>
		public Material material
		{
			get
			{
				if (!mOwn && mMaterial != null) { mMaterial = new Material(mMaterial) { name = mMaterial.name + " (Instance)" }; mOwn = true; }
				return mMaterial;
			}
			set { mMaterial = value; mOwn = true; }
		}
	}
	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject g in World.objects)
					if (!g.dead && g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}
	}

	public class GUIElement : Behaviour { }
	public class GUIText : GUIElement
	{
		public string text;
	}
	public class GUITexture : GUIElement
	{
		public Texture texture;
	}
	public class TextMesh : Component
	{
		public string text;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public float speed = 1f;
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
	}
}
