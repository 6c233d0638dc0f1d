/*
 * Turns the first finger's horizontal drag into head animations on einhornobject. A move of more
 * than one pixel to the right in a frame cross-fades to head_left at double speed, and a move to
 * the left cross-fades to head_right.
 */
using UnityEngine;

public class AusbruchSwipeHandler : MonoBehaviour {
	
	public GameObject einhornobject;
	/// <summary>
	/// Remembers the last clip, so repeated moves in one direction do not restart it. Only a change
	/// of direction starts a new cross-fade.
	/// </summary>
	private string lastanimation = string.Empty;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount >0){
			if(Input.GetTouch(0).phase==TouchPhase.Moved){
				Vector2 touchdelta = Input.GetTouch(0).deltaPosition;
				
				// right swipe
				if(touchdelta.x>1&&!lastanimation.Equals("head_left") ){
					einhornobject.animation["head_left"].speed=2;
					einhornobject.animation.CrossFade("head_left",0.3f,PlayMode.StopAll);
					lastanimation = "head_left";
				}
				// left swipe 
				if(touchdelta.x<-1&&!lastanimation.Equals("head_right")){
					einhornobject.animation["head_right"].speed=2;
					einhornobject.animation.CrossFade("head_right",0.3f,PlayMode.StopAll);
					lastanimation = "head_right";
				}
				
			}
		}
		
	}
}
