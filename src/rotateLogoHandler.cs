using UnityEngine;

public class rotateLogoHandler : MonoBehaviour {
    private Vector3 _RotationVector = new Vector3(0.0f,0.0f,1.0f);
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        // Turns 2 degrees about z every frame, so the speed depends on frame rate.
        transform.Rotate(_RotationVector * 2);
	}
}
