/*
 * A camera image effect that passes the whole frame through the base class's material, with
 * textureRamp bound as "_RampTex".
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Color Adjustments/Color Correction (Ramp)")]
[ExecuteInEditMode]
public class ColorCorrectionEffect : FXMakerImageEffectBase
{
	public Texture textureRamp;
	
	
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		material.SetTexture("_RampTex", textureRamp);
		Graphics.Blit (source, destination, material);
	}
}
