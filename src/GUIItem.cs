/*
 * A tappable item of a screen, named like its object. A tap (the engine's OnMouseUpAsButton)
 * reaches the nearest GUIItemsManager up the parent chain while that screen takes input.
 */
using UnityEngine;

public class GUIItem : MonoBehaviour
{
	/// <summary>
	/// Set by the screen's setTabButtonActive on the tab shown as selected.
	/// </summary>
	public bool _IsActiveTab;

	void OnMouseUpAsButton ()
	{
		for (Transform trans = transform; trans != null; trans = trans.parent) {
			GUIItemsManager screen = trans.GetComponent<GUIItemsManager> ();
			if (screen != null) {
				if (screen.TakesInput) {
					screen.OnSelectedEvent (this);
				}
				return;
			}
		}
	}
}
