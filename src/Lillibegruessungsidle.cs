/*
 * Cycles a character through three idle animations: startIdle schedules ChangeIdleAnimation with
 * InvokeRepeating, and each call queues a random clip to follow the current one.
 */
using System;
using UnityEngine;

public class Lillibegruessungsidle : MonoBehaviour
{
	string curAnimation = null;
	
	public float animationOffset = 5.0f;
	public float initialOffset = 5.0f;
	public float crossfader = 0.3f;
	
	string[] idleArray = new string[3] {"begruessung_idle1", "begruessung_idle2", "begruessung_idle3"};
	
	public void startIdle(bool autostart = true){
		// The IsInvoking check keeps repeated calls from stacking invocations; the first change
		// fires after initialOffset, then every animationOffset seconds.
		if(!IsInvoking("ChangeIdleAnimation")){
			curAnimation = idleArray[0];
			InvokeRepeating("ChangeIdleAnimation", initialOffset, animationOffset);
			if(autostart)
				animation.CrossFade(curAnimation);
		}
	}
		
	private void ChangeIdleAnimation()
	{
		string newAnimation = idleArray[UnityEngine.Random.Range(0, idleArray.Length)];
		// curAnimation stays at the first entry, so only a pick of that entry is drawn again,
		// once, and the second draw may return it again.
		if(newAnimation == curAnimation){
			newAnimation = idleArray[UnityEngine.Random.Range(0, idleArray.Length)];
		}
		animation.CrossFadeQueued(newAnimation, crossfader, QueueMode.CompleteOthers);
	}
		
	void Start () {
			startIdle();
	}
	

	
	void Update () {
	}
}
