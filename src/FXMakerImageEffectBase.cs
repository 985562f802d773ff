/*
 * Base for camera image effects. Start disables the component when image effects or the shader are
 * unsupported. The material property builds one hidden material from shader on first use, and
 * OnDisable destroys it, so the next use builds a fresh one.
 */
using UnityEngine;

[AddComponentMenu("")]
[RequireComponent(typeof(Camera))]
public class FXMakerImageEffectBase : MonoBehaviour {
	public Shader shader;
	
	private Material m_Material;
	
	protected void Start() {
		if (!SystemInfo.supportsImageEffects) {
			enabled = false;
			return;
		}
		if (!shader || !shader.isSupported)
			enabled = false;
	}
	
	protected Material material {
		get {
			if (m_Material == null) {
				m_Material = new Material(shader);
				// HideAndDontSave keeps the material out of the hierarchy and out of saved scenes,
				// so it is freed only by the explicit destroy in OnDisable.
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}	
			return m_Material;
		}
	}
	
	protected void OnDisable() {
		if(m_Material)
			DestroyImmediate(m_Material);
	}
}
