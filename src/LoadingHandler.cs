/*
 * Drives a loading-screen slider from the inherited ad manager's download progress, and lets the
 * player skip the screen by cancelling that download.
 */
using UnityEngine;

using UnityEngine.UI;

public class LoadingHandler : GreedyCampaignLoader {

	private Slider ProgressSlider;
	
	void Awake(){
		//Initialize the UI compoenents
		ProgressSlider = GetComponent<Slider> ();

		//Initialize the Greedy Ad Manager
		Init ();
			
		
	}

	void OnGUI(){
		
		//Check if the ad plugin is supported. If so, display download progress
		if (isSupported && ggAdManager.isNewCampaign){
			// Progress is scaled by 0.01, so a progress of 50 sets the slider to 0.5.
			ProgressSlider.value=(ggAdManager.progress)*0.01f;
		}
	}

	public void OnSkip(){
		//Cancel the asynchronous download so the user can skip the loading screen
		Debug.Log("On Skip Click");
		ggAdManager.cancelDownload();
	
		Debug.Log("Game Skipped");

	}
	
}
