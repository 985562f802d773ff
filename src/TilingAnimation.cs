/*
 * Scrolls the main texture offset along one axis by subtracting 0.01 per frame, so the speed
 * depends on frame rate. The other axis stays fixed at 1, and _YTilling chooses which axis moves.
 */
using UnityEngine;

public class TilingAnimation : MonoBehaviour {

	public bool _YTilling;
	public float _TilingOffset = 1; 

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(_YTilling)
		{
			// The value only decreases in this branch, so the reset to 2 applies only when it
			// starts above 4.
			if(_TilingOffset <= 4)
			{
				_TilingOffset -= 0.01f;
				this.transform.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(1, _TilingOffset);
			}
			else
			{
				_TilingOffset = 2;
			}
		}
		else
		{
			if(_TilingOffset <= 4)
			{
				_TilingOffset -= 0.01f;
				this.transform.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(_TilingOffset, 1);
			}
			else
			{
				_TilingOffset = 2;
			}

	    }   
	}
}
