/*
 * A camera image effect that binds a ramp texture and an offset to the base class's material, then
 * draws the source image through it into the destination.
 */
using UnityEngine;

[ExecuteInEditMode]

public class FXMakerGrayscaleEffect : FXMakerImageEffectBase
{
	public Texture textureRamp;
	public float 	rampOffset;


	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		material.SetTexture("_RampTex", textureRamp);
		material.SetFloat("_RampOffset", rampOffset);
		Graphics.Blit (source, destination, material);
	}
}
