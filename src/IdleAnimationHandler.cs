using UnityEngine;

/// <summary>
/// The idle helper MoveObjectInC finds on the unicorn: while it stands, it crossfades at random between
/// the idle clips named in idleArray, as Lillibegruessungsidle does for Lilli.
/// </summary>
public class IdleAnimationHandler : MonoBehaviour
{
	string curAnimation = null;
	
	public float animationOffset = 5.0f;
	public float initialOffset = 5.0f;
	public float crossfader = 0.3f;
	
	public string[] idleArray;
	
	public void startIdle(){
		// The IsInvoking guard keeps repeated startIdle calls from stacking more repeating
		// invokes.
		if(!IsInvoking("ChangeIdleAnimation")){
			curAnimation = idleArray[0];
			InvokeRepeating("ChangeIdleAnimation", initialOffset, animationOffset);
			animation.CrossFade(curAnimation);
		}
	}
	
	public void stopIdle(){
		CancelInvoke();
	}
		
	private void ChangeIdleAnimation()
	{
		string newAnimation = idleArray[UnityEngine.Random.Range(0, idleArray.Length)];
		if(newAnimation == curAnimation){
			newAnimation = idleArray[UnityEngine.Random.Range(0, idleArray.Length)];
		}
		animation.CrossFadeQueued(newAnimation, crossfader, QueueMode.CompleteOthers);
	}
}
