/*
 * Pops balloons on touch: a raycast hit on an object whose name contains "Ballon" runs a coroutine
 * that plays a sound, emits particles, then hides the object and switches off its colliders.
 */
using UnityEngine;
using System.Collections;

public class TouchtoDestroy : MonoBehaviour {



	public AudioClip destroy;
	public GameObject[] destroyablelist ;

	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {

		TapSelect();
	}
	
	private IEnumerator particleAndDestroy(GameObject o){

		// The sound plays only while the balloon is still visible.
		if (o.renderer.enabled) {
			
			audio.PlayOneShot(destroy);
		}
		o.GetComponentInChildren<ParticleSystem> ().Emit(15);
		yield return new WaitForSeconds (0.1f);
		o.renderer.enabled = false;
		Renderer[] rend = o.GetComponentsInChildren<Renderer>();
		
		foreach(Renderer r in rend){
			// Particle renderers stay on so the burst keeps showing after the balloon is hidden.
			if( r.GetType() != typeof(ParticleSystemRenderer))
			{
			
				r.enabled = false;
			}
		}
		// With colliders off, later raycasts pass through; the object is hidden, not destroyed.
		o.collider.enabled = false;
		
		Collider[] cols =o.GetComponentsInChildren<Collider>(); 

		foreach(Collider c in cols){
			c.enabled = false;
		}
	}

	private void TapSelect(){
		
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved)
			{
				Ray cameraNear = Camera.main.ScreenPointToRay(touch.position);
				
				RaycastHit hit;
				
				if(Physics.Raycast(cameraNear,out hit)){
					
					GameObject hitobject = hit.transform.gameObject;

					if(hitobject.name.Contains("Ballon"))
					{
						StartCoroutine(particleAndDestroy(hitobject));
					}
				}
			}
		}
	}
	
}
