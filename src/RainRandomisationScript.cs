/*
 * Once per run, picks a random integer from 0 to 7, since the int form of Random.Range excludes
 * its upper bound. Only 0 enables rain and the second cloud texture, so rain appears in about one
 * run in eight.
 */
using UnityEngine;

public class RainRandomisationScript : MonoBehaviour {

	public GameObject _RainEffect;
	private int miRandomChooser;

	public Material _CloudMat;
	public Texture[] _CloudTexture;

	void Start ()
	{
		RainEffectEnabler ();
	}


	private void RainEffectEnabler()
	{
		miRandomChooser = Random.Range (0, 8);

		if (miRandomChooser == 0) 
		{
			_RainEffect.SetActive (true);
			// Assigns to the shared material, so every renderer using _CloudMat shows the change.
			_CloudMat.mainTexture = _CloudTexture [1];
		} 

		else 
		{
			_RainEffect.SetActive (false);
			_CloudMat.mainTexture = _CloudTexture [0];
		}
	}
}
