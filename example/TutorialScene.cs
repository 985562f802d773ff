// The scene "TutorialScene": the tutorial image and its four textures.
using UnityEngine;

public static class TutorialScene
{
	public static void Build()
	{
		TutorialScript t = Make.Add<TutorialScript>("Tutorial");
		t.TutorialImage = Make.Add<GUITexture>("TutorialImage").gameObject;
		t.TutorialTexturesArr = new Texture[4];
		for (int i = 0; i < 4; i++) t.TutorialTexturesArr[i] = Make.Tex("Tutorial" + (i + 1));
		Make.Add<Camera>("Main Camera").tag = "MainCamera";
	}
}
