/*
 * Scrolls a renderer's texture offset from a coroutine started in Start, one step per frame. In
 * loop mode the offset climbs toward _Multiplier at _Speed per second, then drops to 0 and climbs
 * again. In ping-pong mode it swings between 0 and _Multiplier on the game clock. Axis picks which
 * offset component moves, and _ColorTex writes to the "_ColorTex" property instead of the main
 * texture.
 */
using UnityEngine;
using System.Collections;

public class OffsetAnimation : MonoBehaviour {

	public eTileAxis Axis;
	public float _Speed = 1;
	public float _Multiplier = 1;
	/// <summary>
	/// Shared by both modes. It starts at 1, so in loop mode with the default _Multiplier of 1 the
	/// first frame resets it to 0.
	/// </summary>
	private float mf_TilingOffset = 1;
	/// <summary>
	/// The component that Axis does not name stays at zero.
	/// </summary>
	Vector2 mOffset = Vector2.zero;
	public bool _ColorTex;
	public bool _PingPong;


	private Renderer mRender;


	// Use this for initialization
	void Start () {

		// Renderer.material returns a per-renderer instance, so these offsets do not affect other
		// objects sharing the material.
		mRender = GetComponent<Renderer>();

		// The mode is chosen once here; changing _PingPong later has no effect.
		if (_PingPong)
			StartCoroutine ("CustomUpdatePingPong");
		else
			StartCoroutine ("CustomUpdate");
		
	}


	IEnumerator CustomUpdate()
	{
		while(true)
		{
			switch(Axis)
			{
			case eTileAxis.X:
				mOffset.x = LoopValue ();
				if(_ColorTex)
					mRender.material.SetTextureOffset ("_ColorTex", mOffset);
				else
					mRender.material.mainTextureOffset = mOffset;
				break;
			case eTileAxis.Y:
				mOffset.y = LoopValue ();
				if(_ColorTex)
					mRender.material.SetTextureOffset ("_ColorTex", mOffset);
				else
					mRender.material.mainTextureOffset = mOffset;
				break;
			case eTileAxis.XY:
				mOffset.x = mOffset.y = LoopValue ();
				if(_ColorTex)
					mRender.material.SetTextureOffset ("_ColorTex", mOffset);
				else
					mRender.material.mainTextureOffset = mOffset;
				break;
			}
			yield return null;
		}
	}


	IEnumerator CustomUpdatePingPong()
	{
		while(true)
		{
			switch(Axis)
			{
			case eTileAxis.X:
				mOffset.x = PingPongValue ();
				if(_ColorTex)
					mRender.material.SetTextureOffset ("_ColorTex", mOffset);
				else
					mRender.material.mainTextureOffset = mOffset;
				break;
			case eTileAxis.Y:
				mOffset.y = PingPongValue ();
				if(_ColorTex)
					mRender.material.SetTextureOffset ("_ColorTex", mOffset);
				else
					mRender.material.mainTextureOffset = mOffset;
				break;
			case eTileAxis.XY:
				mOffset.x = mOffset.y = PingPongValue ();
				if(_ColorTex)
					mRender.material.SetTextureOffset ("_ColorTex", mOffset);
				else
					mRender.material.mainTextureOffset = mOffset;
				break;
			}
			yield return null;
		}
	}


	/// <summary>
	/// Example: with _Multiplier 1 and _Speed 0.5 at 60 fps, the value rises about 0.0083 per frame
	/// and reaches 1 after about two seconds. The next call returns 0 and the climb repeats.
	/// </summary>
	float LoopValue()
	{
		if(mf_TilingOffset < _Multiplier)
			mf_TilingOffset = Mathf.MoveTowards (mf_TilingOffset, _Multiplier, Time.deltaTime * _Speed);
		else
			mf_TilingOffset = 0;

		return mf_TilingOffset;
	}


	float PingPongValue()
	{
		// Mathf.PingPong runs from 0 to 1 and back, _Multiplier scales that range, and _Speed sets
		// how fast it cycles.
		mf_TilingOffset = _Multiplier * (Mathf.PingPong (Time.time * _Speed, 1));
		return mf_TilingOffset;
	}
}
