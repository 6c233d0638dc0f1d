/*
 * On a mouse press, raycasts from the main camera and, when the hit object's name contains the
 * fixed marker, plays a sound and that object's default animation.
 */
using UnityEngine;

public class TouchToStartAnimation : MonoBehaviour {

	public AudioClip pling;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {

		TapSelect();
	}
	
	private void TapSelect(){
		
		// Taps arrive here through Unity's mouse emulation, which maps a touch to mouse button 0.
		if(Input.GetMouseButtonDown(0)){
			
			Ray cameraNear = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit hit;
			
			if(Physics.Raycast(cameraNear,out hit)){
				
				GameObject hitobject = hit.transform.gameObject;
				Debug.Log ("Touched"+hitobject.name);
				if(hitobject.name.Contains("16_17_"))
				{
					audio.PlayOneShot(pling);
					hitobject.animation.Play();
				}
				
				
				
			}
		}
	}
	
}
