/*
 * Removes a star when something hits or enters it, playing its sound and reporting the collection
 * to the spawner.
 */
using UnityEngine;

public class Sternkollision : MonoBehaviour {
	
	void OnCollisionEnter(Collision collision) {
		
		// Renderer and collider switch off at once while destruction waits for the clip, so the
		// sound is heard and the star can't be hit twice.
		audio.Play();
		gameObject.renderer.enabled = false ;
		gameObject.collider.enabled = false ;
		
		
		GameObject spawneravatar= GameObject.Find("SpawnCube");
		
		if(spawneravatar != null){
			
			SpawnStars spawner = spawneravatar.GetComponent<SpawnStars>();
			spawner.decreaseStars();
		}
		
		Destroy(gameObject, audio.clip.length);
		
	}


	void OnTriggerEnter(Collider other){

		audio.Play();
		gameObject.renderer.enabled = false ;
		gameObject.collider.enabled = false ;

		// Relies on the hierarchy SpawnStars builds: star model, then star instance, then spawner.
		GameObject spawneravatar = transform.parent.parent.gameObject;
		
		
		SpawnStars spawner = spawneravatar.GetComponent<SpawnStars>();
		if(spawner){
			spawner.decreaseStars();
		}
		
		Destroy(gameObject, audio.clip.length);
	}
	
}
