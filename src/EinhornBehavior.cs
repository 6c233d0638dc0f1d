/*
 * Loops the walk3 animation at double speed from Start. playWalkAudio starts the audio source only
 * while this object is rendered and not already playing.
 */
using UnityEngine;
using System.Collections;

public class EinhornBehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
		animation["walk3"].wrapMode= WrapMode.Loop;
		animation["walk3"].speed =2.0f;
		animation.Play("walk3");
	}
	
	// Update is called once per frame
	void Update () {

	
	
	
	}
	public void playWalkAudio(){
		StartCoroutine(playSoundNow());
	}
	
	IEnumerator playSoundNow(){
		if(gameObject.renderer.enabled){
			if(!audio.isPlaying)
				audio.Play();
		}
		yield return new WaitForSeconds(audio.clip.length);
	}
}
