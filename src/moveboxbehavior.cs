using UnityEngine;

public class moveboxbehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The clip loops at three times normal speed, set before playing.
		animation["Take 001"].speed = 3f;
		animation["Take 001"].wrapMode = WrapMode.Loop;
		animation.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
