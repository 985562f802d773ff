/*
 * Stand-in for the phone's native bridge (written from the game's calls): the request kinds, the
 * background full-screen ad switch, the build kinds, and the answer callback.
 */
public enum eEXTERNAL_REQ_TYPE
{
	Initialize,
	Show_Banner_Top_Ads,
	Show_Banner_Bottom_Ads,
	Hide_Banner_Ads,
	Show_FullScreen_Ads,
	Show_Video_Ads,
	InAppConsumable,
	InAppNonConsumable,
	LikeOnFacebook,
	ShareOnTwitter,
	Send_Score,
	Show_Score,
	ApplicationQuit
}

public enum eEXTERNAL_BackGround_FullAds { Activate, Deactivate }

public enum eEXTERNAL_Build_Type { Free, Premium, Custom }

public delegate void ExternalRequestCallback(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus);
