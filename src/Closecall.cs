using UnityEngine;
using System.Collections;

/// <summary>
/// Plays a near-miss sound when an obstacle enters this trigger and the run has not ended shortly
/// after.
/// </summary>
public class Closecall : MonoBehaviour 
{
	private GameManager mGamemanager;
	
	private AudioHandler mAudioHandler;
	
	private BoxCollider[] ArrayBox;
	
	private bool mbCanPlay;
	
	//use to Initialise Varibales
	void Start () 
	{
		mGamemanager=GameManager.instance;
		mAudioHandler=AudioHandler.AudioInstance;
		mbCanPlay=true;
	}
	
	//Triggers at time of collision of obstalces
	void OnTriggerEnter(Collider pColl)
	{
		// The first test already rules out eRadio, so this branch runs only when no power-up is
		// active.
		if(mGamemanager._PowerUpGenerator._PowerUps != ePowerUps.eRadio && mGamemanager._PowerUpGenerator._PowerUps == ePowerUps.eNone){
				if(pColl.tag == "Obstacles")
				{
					// mbCanPlay stops the sound from repeating more than once every 0.5 seconds.
					if(mbCanPlay)
					{
						mbCanPlay=false;
						StartCoroutine("DelayBetweenSounds");
						StartCoroutine("CheckGameOver");
					}
				}			
			}
		else if(mGamemanager._PowerUpGenerator._PowerUps  != ePowerUps.eNone && pColl.tag == "Obstacles"){
			VehicalsIsTriggered(pColl);
		}
	}
	// Uses to triggered all vehicals in powerUp game mode
	void VehicalsIsTriggered(Collider pColl)
	{
		BoxCollider[] MyBoxCollider= pColl.gameObject.GetComponents<BoxCollider>();
		foreach(BoxCollider go in MyBoxCollider)
		{
			go.isTrigger=true;
		}
		
	}
	//Use to play sound on time passed if still in gameplay
	IEnumerator CheckGameOver()
	{
		// Waits 0.2 seconds so a crash that ends the run suppresses the near-miss sound.
		yield return new WaitForSeconds(0.2f);
		if(mGamemanager._eGamestates == eGameStates.eGameplay)
			mAudioHandler.PlayYesAudio();
		
	}
	//Use to Delay between sounds
	IEnumerator DelayBetweenSounds()
	{
		yield return new WaitForSeconds(0.5f);
		mbCanPlay=true;
	}

}
