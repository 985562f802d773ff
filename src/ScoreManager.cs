using UnityEngine;

/// <summary>
/// Has no behaviour; scores are handled through ScoresHandler.
/// </summary>
public class ScoreManager : MonoBehaviour {
    // Use this for initialization
    void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
