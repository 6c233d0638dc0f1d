/*
 * Plays random clips from idlelist at double speed while the renderer is visible, and offers three
 * trick coroutines that cut into the queue.
 */
using System;
using System.Collections;
using UnityEngine;

public class Lillibehavior : MonoBehaviour
{
	public AnimationClip[] idlelist;
	private AnimationClip[] idlequeue;
	private int animqueuecounter = 0;
	
	void Start () {
		foreach(AnimationClip animclip in idlelist){
			animation[animclip.name].speed = 2.0f;
		}
	}
	
	void Update () {
		// A new coroutine starts on every frame; each one queues a clip and holds a slot in
		// animqueuecounter for that clip's length.
		StartCoroutine(playRandomIdleAnimation());
	}
	
	private IEnumerator playRandomIdleAnimation(){
		// The check still passes at a count of 20, so up to 21 clips can be outstanding: at 20 one
		// more is queued and the count rises to 21, and the next frame's check fails.
		if(renderer.isVisible && animqueuecounter <= 20){
			int index = UnityEngine.Random.Range(0, idlelist.Length);
			animation.CrossFadeQueued(idlelist[index].name, 0.1f, QueueMode.CompleteOthers);
			animqueuecounter++;
			yield return new WaitForSeconds(idlelist[index].length);
			animqueuecounter--;
		}
	}
	
	/// <summary>
	/// These are iterators, so calling one does nothing until it is passed to StartCoroutine.
	/// playTrick1 also cross-fades with StopAll, cutting queued idles; playTrick2 and playTrick3
	/// only queue with PlayNow.
	/// </summary>
	public IEnumerator playTrick1(){
		if(renderer.isVisible){
			animation["trick1"].speed = 2.0f;
			animation.CrossFadeQueued("trick1", 0.1f, QueueMode.PlayNow);
			animation.CrossFade("trick1", 0.1f, PlayMode.StopAll);
			yield return new WaitForSeconds(animation["trick1"].length);
		}
	}
	
	public IEnumerator playTrick2(){
		if(renderer.isVisible){
			animation["trick2"].speed = 2.0f;
			animation.CrossFadeQueued("trick2", 0.1f, QueueMode.PlayNow);
			yield return new WaitForSeconds(animation["trick2"].length);
		}
	}
	
	public IEnumerator playTrick3(){
		if(renderer.isVisible){
			animation["trick3"].speed = 2.0f;
			animation.CrossFadeQueued("trick3", 0.1f, QueueMode.PlayNow);
			yield return new WaitForSeconds(animation["trick3"].length);
		}
	}
}
