using UnityEngine;

public class CustomGravity : MonoBehaviour {

	public float grav = 100.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		// Gravity follows device tilt, scaled by 50, and is set on every physics step.
		Physics.gravity = Input.gyro.gravity * 50;
		
		
	}
}
