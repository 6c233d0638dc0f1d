/*
 * Plays an instrument sound when a touch begins on an object whose name contains one of five fixed
 * words, found by a raycast from the main camera.
 */
using UnityEngine;

public class TouchToPlayInstrument : MonoBehaviour {

	public AudioClip beckensound;
	public AudioClip troetesound;
	public AudioClip zaubersound;
	public AudioClip nasesound;
	public AudioClip froschsound;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {

		TapSelect();
	}
	
	private void TapSelect(){

		// Raycasts when a touch begins, so one tap plays the instrument's sound once.
		foreach (Touch touch in Input.touches) {

			Debug.Log("CYKA");
				    	if (touch.phase == TouchPhase.Began){
				Debug.Log ("getouched!");
					        Ray cameraNear = Camera.main.ScreenPointToRay(touch.position);
					 
					        RaycastHit hit;
					 
					        // Only the first collider along the ray is checked.
					        if(Physics.Raycast(cameraNear,out hit)){
						 
						GameObject hitobject = hit.transform.gameObject;
							Debug.Log ("NAME:"+hitobject.name);
						// The checks are independent, so a name containing more than one word
						// plays each matching clip; PlayOneShot lets clips overlap on the same
						// AudioSource.
						if(hitobject.name.Contains("Frosch"))
						{

							Debug.Log ("EY DU FROSCH");
							audio.PlayOneShot(froschsound);
						}
						if(hitobject.name.Contains("Becken"))
							
						{
							audio.PlayOneShot(beckensound);
						}
						
						if(hitobject.name.Contains("Klaunsnase"))
						{
							audio.PlayOneShot(nasesound);
						}
						
						if(hitobject.name.Contains("Troete"))
						{
							audio.PlayOneShot(troetesound);
						}
						
						if(hitobject.name.Contains("Zauberstab"))
						{
							audio.PlayOneShot(zaubersound);
						}						
			
						}
					}
		}
	}
	
}
