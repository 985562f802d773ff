/*
 * Stand-in for the phone's native bridge (written from the game's calls). Each request is kept as
 * one line "Type id" in Requests (the start prints them); ads and banners are records only. A video
 * ad plays to its end and answers "true"; the store always answers unpaid ("false"); Send_Score
 * keeps the score and Show_Score lists the kept ones; ApplicationQuit quits. Instance is settable
 * and SendRequest virtual so that a test may put its own answers in place.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExternalInterfaceHandler
{
	static ExternalInterfaceHandler sInstance;

	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if (sInstance == null)
				sInstance = new ExternalInterfaceHandler();
			return sInstance;
		}
		set { sInstance = value; }
	}

	public List<string> Requests = new List<string>();
	List<string> Scores = new List<string>();
	public eEXTERNAL_Build_Type BuildType = eEXTERNAL_Build_Type.Free;
	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;

	public virtual void SendRequest(eEXTERNAL_REQ_TYPE reqType, string requestedId, ExternalRequestCallback callback)
	{
		string status = null;
		string line = reqType + " " + requestedId;
		switch (reqType)
		{
		case eEXTERNAL_REQ_TYPE.Send_Score:
			Scores.Add(requestedId);
			break;
		case eEXTERNAL_REQ_TYPE.Show_Score:
			line = reqType + " " + string.Join(", ", Scores);
			break;
		case eEXTERNAL_REQ_TYPE.Show_Video_Ads:
			status = "true";
			break;
		case eEXTERNAL_REQ_TYPE.InAppConsumable:
			status = "false";
			break;
		}
		Requests.Add(line.TrimEnd());
		if (reqType == eEXTERNAL_REQ_TYPE.ApplicationQuit)
			Application.Quit();
		if (callback != null && status != null)
			callback(reqType, requestedId, status);
	}
}
