/*
 * Schedules ChangeIdleAnimation with InvokeRepeating to queue one of three idle clips after the
 * current one; the first change after Start or resetAnimations always queues the first entry, and
 * later ones queue a random pick.
 */
using System;
using UnityEngine;


public class ValrinexAbschiedsidle : MonoBehaviour
{string curAnimation = null;
	
	public float animationOffset = 5.0f;
	public float initialOffset = 5.0f;
	
	string[] idleArray = new string[3] {"begruessung_idle1", "begruessung_idle2", "begruessung_idle3"};
	public float crossfader = 0.3f;
	bool firstanimation = true;
	
	public void startIdle(bool autostart = true){
		if(!IsInvoking("ChangeIdleAnimation")){
			curAnimation = idleArray[0];
			// The IsInvoking guard keeps repeated calls from stacking invocations; the first
			// change comes after initialOffset, then every animationOffset seconds.
			InvokeRepeating("ChangeIdleAnimation", initialOffset, animationOffset);
			if(autostart)
				animation.CrossFade(curAnimation);
		}
	}
		
	private void ChangeIdleAnimation()
	{
		string newAnimation = idleArray[UnityEngine.Random.Range(0, idleArray.Length)];
		if(firstanimation){
			newAnimation = idleArray[0];
			animation.CrossFadeQueued(newAnimation, crossfader, QueueMode.CompleteOthers);
			firstanimation = false;
		}else{
		// curAnimation stays at the first entry, so only a pick of that entry causes one redraw,
		// which may return it again.
		if(newAnimation == curAnimation){
			newAnimation = idleArray[UnityEngine.Random.Range(0, idleArray.Length)];
		}
		animation.CrossFadeQueued(newAnimation, crossfader, QueueMode.CompleteOthers);
		}
	}
		
	void Start () {
			firstanimation = true;
			startIdle();
	}
	
	public void resetAnimations(){
		string newAnimation = idleArray[0];
			// PlayNow with zero fade cuts straight to the first clip, and setting firstanimation
			// makes the next scheduled change queue it again.
			animation.CrossFadeQueued(newAnimation, 0.0f, QueueMode.PlayNow);
		firstanimation = true;
	}

	
	void Update () {
	}	
}
