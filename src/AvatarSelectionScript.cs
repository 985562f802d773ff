/*
 * Runs the avatar picker. On start it restores the choice saved under the PlayerPrefs key
 * "AvatarType". Each selection highlights its button, plays only that avatar's animator and saves
 * the avatar's index. Back returns to the main menu and Next opens the tournament page.
 */
using UnityEngine;

using UnityEngine.UI;
using valteNia;

public class AvatarSelectionScript : MonoBehaviour 
{
	public Animator anim_Fish;
	public Animator anim_SwordFish;
	public Animator anim_Tortoise;

	enum AvatarType {Fish, SwordFish, Tortoise}
	AvatarType avatarType;

	public Button Fish;
	public Button SwordFish;
	public Button Tortoise;

	/// <summary>
	/// The selected button is drawn plain white, and the others get a slightly transparent blue
	/// tint.
	/// </summary>
	Color32 colorSelected = new Color32(255, 255, 255, 255);
	Color32 colorNormal = new Color32(133, 189, 255, 240);

	void Start()
	{
		// GetInt returns 0 when the key is absent, so a first run selects Fish. Any value outside
		// 0 to 2 also ends up at Fish through the final else.
		avatarType = (AvatarType)PlayerPrefs.GetInt("AvatarType");
		
		if(avatarType == AvatarType.Fish)
		{
			PlayFish();
		}
		else if(avatarType == AvatarType.SwordFish)
		{
			PlaySwordFish();
		}
		else if(avatarType == AvatarType.Tortoise)
		{
			PlayTortoise();
		}
		else
		{
			PlayFish();
		}
	}

	public void SelectFish()
	{
		MenuSoundManager.Instance.PlayMenuClick();
		PlayFish();
		// The saved indices 0, 1 and 2 follow the AvatarType enum order, which Start relies on
		// when it casts them back.
		PlayerPrefs.SetInt("AvatarType", 0);
	}

	public void SelectSwordFish()
	{
		MenuSoundManager.Instance.PlayMenuClick();
		avatarType = AvatarType.SwordFish;
		PlaySwordFish();
		PlayerPrefs.SetInt("AvatarType", 1);
	}

	public void SelectTortoise()
	{
		MenuSoundManager.Instance.PlayMenuClick();
		avatarType = AvatarType.Tortoise;
		PlayTortoise();
		PlayerPrefs.SetInt("AvatarType", 2);
	}

	void PlayFish()
	{
		Fish.image.color = colorSelected;
		SwordFish.image.color = colorNormal;
		Tortoise.image.color = colorNormal;

		// A speed of 1 plays the animation, and a speed of 0 freezes the other avatars in place.
		anim_Fish.speed = 1;
		anim_SwordFish.speed = 0;
		anim_Tortoise.speed = 0;
	}

	void PlaySwordFish()
	{
		Fish.image.color = colorNormal;
		SwordFish.image.color = colorSelected;
		Tortoise.image.color = colorNormal;
		anim_SwordFish.speed = 1;
		anim_Fish .speed = 0;
		anim_Tortoise.speed = 0;
	}

	void PlayTortoise()
	{
		Fish.image.color = colorNormal;
		SwordFish.image.color = colorNormal;
		Tortoise.image.color = colorSelected;
		anim_Tortoise.speed = 1;
		anim_SwordFish.speed = 0;
		anim_Fish .speed = 0;
	}

	public void SelectBack()
	{
		MenuSoundManager.Instance.PlayMenuClick();
		UIStateManager.Manager.SwapToMainMenu();
	}

	public void SelectNext()
	{
		MenuSoundManager.Instance.PlayMenuClick();
		UIStateManager.Manager.SwapToTournamentPage();
	}
}
