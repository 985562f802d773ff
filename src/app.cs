/*
 * Applies the frame-rate and background settings once, in the static constructor, before the class
 * is first used. Awake stores the last awakened instance in Instance, and AppInitialized notifies
 * subscribers.
 */
using UnityEngine;

using SelmeZa;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Networking;
using UnityEngine.UI;

public class app : MonoBehaviour {

    public static app Instance;

    static app()
    {
        Application.runInBackground = true; //Game will keep running oven when it is not focus
        QualitySettings.vSyncCount = 0;  // VSync must be disabled, sometime by default this gets enable.
        Application.targetFrameRate = 60;

    }

    void Awake()
    {
        Instance = this;
    }

	#region Events

	public static event Action OnAppInitializedEvent;

	public static void AppInitialized()
	{
		// Invoking the event with no subscribers would throw, so the null check skips raising it.
		if (OnAppInitializedEvent != null)
		{
			OnAppInitializedEvent();
		}
	}
	#endregion

	public static bool isDebug = false;
}
