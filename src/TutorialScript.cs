/*
 * Requests a bottom banner ad, then steps a GUITexture through four tutorial images, two seconds
 * each, and loads the Runner scene.
 */
using UnityEngine;

using System.Collections;

public class TutorialScript : MonoBehaviour {

	
	public GameObject TutorialImage;
	
	/// <summary>
	/// Needs at least four textures, because the coroutine uses indices 0 to 3.
	/// </summary>
	public Texture[] TutorialTexturesArr;

	// Use this for initialization
	void Start () {
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
		StartCoroutine( "ShowTutorialImages");
	}
	
	// Update is called once per frame
	void Update () {
		// Escape skips the rest of the sequence and loads Runner at once.
		if(Input.GetKey(KeyCode.Escape)){

			Application.LoadLevel("Runner");
			StopCoroutine("ShowTutorialImages");
		}
	}
	
	IEnumerator ShowTutorialImages(){
		TutorialImage.GetComponent<GUITexture>().texture=TutorialTexturesArr[0];
		yield return new WaitForSeconds(2.0f);
		
		TutorialImage.GetComponent<GUITexture>().texture=TutorialTexturesArr[1];
		yield return new WaitForSeconds(2.0f);
		
		TutorialImage.GetComponent<GUITexture>().texture=TutorialTexturesArr[2];
		yield return new WaitForSeconds(2.0f);
		
		TutorialImage.GetComponent<GUITexture>().texture=TutorialTexturesArr[3];
		yield return new WaitForSeconds(2.0f);

		
		Application.LoadLevel("Runner");
		StopCoroutine("ShowTutorialImages");
	}
	
	
}
