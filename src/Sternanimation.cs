using UnityEngine;

public class Sternanimation : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
		// Requires a clip named "drehen"; looping keeps the star spinning.
		animation["drehen"].wrapMode = WrapMode.Loop;
		animation.Play("drehen");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
