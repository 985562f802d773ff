/*
 * Calls the overridable OnBackButtonEvent when Escape is released, which includes Android back in
 * Unity.
 */
using UnityEngine;

public class PanelUiManager : MonoBehaviour {

    virtual public void OnBackButtonEvent()
    {
    }

	void Update ()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnBackButtonEvent();
		}
	}
}
