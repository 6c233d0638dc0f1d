/*
 * Reacts to other objects touching this one. A collision hides the other object, and for a name
 * containing "Glas" it also hides that object's children and plays a sound. A trigger entry by an
 * object named "Cube" hides it, disables its colliders and reveals one placeholder group for each
 * recognised child. Both paths add to numcollisions, which getNumcols reads and resetNumCols
 * clears, and both emit 20 particles when a particle system is attached. hidePlatzhalterObjects
 * hides all six placeholder groups, and DefaultHandler calls it when the Kofferpacken target is
 * found.
 */
using UnityEngine;

public class DestroyCollision : MonoBehaviour {
	private int numcollisions = 0;
	public AudioClip destroyglas;
	public AudioClip destroyKoffer;
	public GameObject hut;
	public GameObject spitzhut;
	public GameObject spitzhut2;
	public GameObject reif;
	public GameObject kegel;
	public GameObject zylinder;
	
	GameObject gmObj;
	
	void OnCollisionEnter (Collision collision)
	{
		// Visibility is read before hiding, so the glass sound plays only while the object was
		// still shown, and a second hit on a hidden glass stays silent.
		bool glasVisible = collision.gameObject.renderer.enabled;
		collision.gameObject.renderer.enabled = false;
		if(collision.gameObject.name.Contains("Glas")) {
			if(glasVisible)
				this.audio.PlayOneShot (destroyglas);
			Renderer[] ren = collision.gameObject.GetComponentsInChildren<Renderer> ();
			foreach (Renderer rend in ren) {
				rend.enabled = false;
			}
		}
		// Counts every collision, whatever the other object's name.
		numcollisions++;
		
		if (particleSystem) 
		{
			particleSystem.Emit (20);
		}
		
	}
	public int getNumcols()
	{
		return numcollisions;
	}
	
	public void resetNumCols()
	{
		numcollisions = 0;
	}
	
	void OnTriggerEnter (Collider other) 
	{

		if (other.gameObject.name.Equals ("Cube")) {
			this.audio.PlayOneShot(destroyKoffer);
			Renderer[] ren = other.gameObject.GetComponentsInChildren<Renderer>();
			// Disabling the Cube's colliders keeps it from entering the trigger again while it is
			// hidden.
			other.gameObject.collider.enabled = false;
			Collider[] col = other.gameObject.GetComponentsInChildren<Collider>();
			foreach (Collider colli in col) {
				colli.enabled = false;
			}
			foreach (Renderer rend in ren) {
				rend.enabled = false;
			}
		
			// das ganze so beackern, damit nicht alle Objekte der Platzhalter ausgeblendet werden


			GameObject gmObj = null;

			// Only direct children are checked, and each recognised name shows one placeholder
			// group. For example, a child named Koffer_Keule reveals Platzhalter3.
			foreach(Transform trans in other.gameObject.transform) {				
				if(trans.gameObject.name.Equals ("ball")) {
					gmObj = GameObject.Find("Platzhalter1");
					Renderer[] ren2 = gmObj.GetComponentsInChildren<Renderer> ();
					foreach (Renderer rend in ren2) {
						rend.enabled = true;
					}
				}
				if(trans.gameObject.name.Equals ("Koffer_Keule")) {
					gmObj = GameObject.Find("Platzhalter3");
					Renderer[] ren2 = gmObj.GetComponentsInChildren<Renderer> ();
					foreach (Renderer rend in ren2) {
						rend.enabled = true;
					}
				}
				if(trans.gameObject.name.Equals ("Koffer_Zylinder")) {
					gmObj = GameObject.Find("Platzhalter6");
					Renderer[] ren2 = gmObj.GetComponentsInChildren<Renderer> ();
					foreach (Renderer rend in ren2) {
						rend.enabled = true;
					}
				}
				if(trans.gameObject.name.Equals ("Koffer_Spitzhut")) {
					gmObj = GameObject.Find("Platzhalter4");
					Renderer[] ren2 = gmObj.GetComponentsInChildren<Renderer> ();
					foreach (Renderer rend in ren2) {
						rend.enabled = true;
					}
				}
				if(trans.gameObject.name.Equals ("Koffer_Spitzhut2")) {
					gmObj = GameObject.Find("Platzhalter5");
					Renderer[] ren2 = gmObj.GetComponentsInChildren<Renderer> ();
					foreach (Renderer rend in ren2) {
						rend.enabled = true;
					}
				}
				if(trans.gameObject.name.Equals ("Koffer_Hut")) {
					gmObj = GameObject.Find("Platzhalter2");
					Renderer[] ren2 = gmObj.GetComponentsInChildren<Renderer> ();
					foreach (Renderer rend in ren2) {
						rend.enabled = true;
					}
				}
			}
		}
		// Any trigger entry counts, not only a Cube.
		numcollisions++;
		
		if (particleSystem != null) 
		{
		   particleSystem.Emit (20);
		}
	}
	
	public void hidePlatzhalterObjects(){
		// Platzhalter KofferGUI ausblenden

		for (int i=1; i<=6; i++) {
			// i runs from 1 to 6, giving Platzhalter1 through Platzhalter6.
			GameObject gmObj = GameObject.Find("Platzhalter"+i);
			Renderer[] ren = gmObj.GetComponentsInChildren<Renderer> ();
			foreach (Renderer rend in ren) {
				rend.enabled = false;
			}
		}

	}
	
}
