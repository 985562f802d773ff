// The scene "Loading": the app object and the ad campaign download's slider with Skip.
using UnityEngine;
using UnityEngine.UI;

public static class LoadingScene
{
	public static void Build()
	{
		Make.Add<app>("app");
		Transform canvas = Make.Obj("Canvas").transform;
		Make.UIText("Title", canvas, "Loading");
		LoadingHandler h = Make.Add<Slider>("ProgressSlider", canvas).gameObject.AddComponent<LoadingHandler>();
		Make.Button("Skip", canvas, "Skip").onClick.AddListener(h.OnSkip);
	}
}
