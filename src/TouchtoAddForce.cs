/*
 * Lets touches knock glasses over: a touch that hits the first glass in touchablearray pushes and
 * spins it along the touch ray, and resetGlaeser puts every glass back on its parent's pose.
 */
using UnityEngine;


public class TouchtoAddForce : MonoBehaviour {

	public GameObject[] touchablearray ;
	public AudioClip glasberuehrung ;
	private GameObject obj ;
	private Vector3 lastPlanePoint ;
	private bool firstclick = true;
	
	// Use this for initialization
	void Start () {

		foreach(GameObject glas in touchablearray){
			// Gravity is switched on at start so pushed glasses fall.
			glas.rigidbody.useGravity = true ;
			
		}
	}

	// Update is called once per frame
	void Update () {

		TapSelect();
	}

	private void TapSelect(){
		foreach (Touch touch in Input.touches) {
			// Moved touches count too, so dragging over a glass applies a new impulse every frame.
			if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved)
			{
				Ray cameraNear = Camera.main.ScreenPointToRay(touch.position);

				RaycastHit hit;

				if(Physics.Raycast(cameraNear,out hit)){

					GameObject hitobject = hit.transform.gameObject;
					Debug.Log("Touched "+ hitobject.name);

					Vector3 forceDir = cameraNear.direction;
					// The ray direction has length 1, so the force has length 1000 before the
					// upward bias; a ray with y of -0.3 gives -300 + 50 = -250 and is cut to 0,
					// while -0.2 gives -150 and stays.
					forceDir *= 1000 ;
					forceDir.y += 50 ;
					if(forceDir.y< -200){
						forceDir.y = 0 ;
						Debug.Log("Ipad is faced downwards at angle: "+forceDir.y);
					}

					// Die Evil Fee verhext die Glaeser !

					if(hitobject.name.Equals(touchablearray[0].name)){
	
						// Reached only when the hit object's name equals the first array entry's
						// name, so other glasses don't respond to touch.
						audio.PlayOneShot(glasberuehrung);
						hitobject.rigidbody.AddForce(forceDir,ForceMode.Impulse);
            
						hitobject.rigidbody.AddTorque(forceDir);
						
						
					}

				}
			}
		}

	}

	public void resetGlaeser(){
		firstclick = true;
		for(int i = 0 ; i < touchablearray.Length ; i++){
			touchablearray[i].rigidbody.velocity = Vector3.zero ;
			touchablearray[i].rigidbody.angularVelocity = Vector3.zero;
			// Each glass returns to its parent's position and rotation with velocities zeroed, and
			// its renderers, children included, are shown again.
			touchablearray[i].transform.rotation = touchablearray[i].transform.parent.rotation ;
			touchablearray[i].transform.position = touchablearray[i].transform.parent.position;
			touchablearray[i].renderer.enabled = true;
			Renderer[] rend = touchablearray[i].gameObject.GetComponentsInChildren<Renderer>();
			foreach(Renderer r in rend){
				r.enabled = true;
			}

		}
		
		
	}
	
}
