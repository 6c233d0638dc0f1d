/*
 * Counts trigger entries. The first six play the audio and emit 10 particles from the entering
 * object. From the third entry Cylinder002 gives way to Cylinder003, and from the sixth
 * Cylinder003 gives way to Cylinder004, whose visibility Update copies into free.
 */
using UnityEngine;

public class GitterKollision : MonoBehaviour {

	public int numberOfCollisions=0;
	public bool free=false;
	public AudioClip gittersound;
	
	void Update () {
		if(transform.Find("Cylinder004").renderer.enabled){
			free=true;
		}
		else{
			free=false;
		}
	}
	
	void OnTriggerEnter(Collider other){
		numberOfCollisions++;
		if(numberOfCollisions <7)
		{
			audio.Play ();
			other.gameObject.GetComponentInChildren<ParticleSystem>().Emit(10);
		}
		
		if(numberOfCollisions >= 3 && numberOfCollisions <6){
				transform.Find("Cylinder002").renderer.enabled=false;
			transform.Find("Cylinder003").renderer.enabled=true;
		}
		else if(numberOfCollisions >=6){
				transform.Find("Cylinder003").renderer.enabled=false;
			transform.Find("Cylinder004").renderer.enabled=true;
		}
	}
	
	void OnCollisionEnter(Collision collision){
	}
}
