using UnityEngine;

/// <summary>
/// This trackable event handler checks whether the marker is actually being tracked and decides based
/// on that, whether to show the model and start the sound. It is added via the inspector to the
/// Emtpy GameObject which works as an anchor for the actual 3D model in the scene.
/// </summary>
public class AusbruchTrackableEventhandler : MonoBehaviour, ITrackableEventHandler {
	
	private TrackableBehaviour mTrackableBehaviour;
	public GameObject einhornobject;
	
	public GameObject arCamera;
	
	public GameObject stab1;
	public GameObject stab2;

	
	/// <summary>
	/// Initialization of Vuforia callback methods, based on the quality and the tracking status.
	/// </summary>
	void Start()
	{
		setQualityToIos();
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
		if (mTrackableBehaviour)
		{
			mTrackableBehaviour.RegisterTrackableEventHandler(this);
		}
		
		// Hides everything at start so nothing shows before the page is recognised.
		OnTrackingLost();
	}
	
	
	/// <summary>
	/// Toggles the status of the 3D model each time a new status is tracked.
	/// </summary>
	public void OnTrackableStateChanged(
		TrackableBehaviour.Status previousStatus,
		TrackableBehaviour.Status newStatus)
	{
		if (newStatus == TrackableBehaviour.Status.DETECTED ||
		    newStatus == TrackableBehaviour.Status.TRACKED )
		{
			OnTrackingFound();
		}
		else
		{
			OnTrackingLost();
		}
	}
	
	
	private void setQualityToIos() {
	}
	
	
	/// <summary>
	/// Renderes the object visible and starts the sound played.
	/// </summary>
	private void OnTrackingFound()
	{
		arCamera.GetComponent<NoTrackingGUI>().cancelAllGUI();


		// Puts both bars back at fixed local positions, so each detection starts from the same
		// layout.
		stab1.transform.localPosition=new Vector3(-0.06171417f,-0.001998901f,-0.9327087f);
		stab2.transform.localPosition=new Vector3(0.1268005f,-0.0019989011f,-0.9327087f);
		
		
		audio.loop = true;
		audio.volume = 0.3f;
		audio.Play();
		
		gameObject.GetComponent<AusbruchGui>().startgui=true;
		
		// Enable rendering:
		Renderer[] rendererComponents = arCamera.GetComponentsInChildren<Renderer>();
		// Renderers and box colliders are gathered under the AR camera, not under this object, so
		// this reaches everything below the camera.
		Collider[] collidercomponents = arCamera.GetComponentsInChildren<BoxCollider>();
		MonoBehaviour[] monobehaviours = GetComponents<MonoBehaviour>();
		foreach (MonoBehaviour behaviour in monobehaviours){
			
			behaviour.enabled = true;
		}
		foreach (Renderer component in rendererComponents)
		{ 
			// The two alternative bar models and the two named objects stay hidden on detection
			// until other code enables them.
			if(!component.name.Equals("Cylinder003")&& 
			   !component.name.Equals("Cylinder004")&&
			   !component.name.Equals("Object001")&&!component.name.Equals("Plane001") ){
				component.enabled = true;
				
			}
			
		}
		foreach(Collider component in collidercomponents)
		{
			component.enabled=true;
		}
		
		Debug.Log("Trackable "+mTrackableBehaviour.TrackableName+" found");
	}
	
	
	/// <summary>
	/// Stops sound and hides the object if it is not being tracked.
	/// </summary>
	private void OnTrackingLost()
	{
		
		arCamera.GetComponent<NoTrackingGUI>().activate=true;
		
		// Stops the intro timer before startgui is cleared, so an old timer cannot run into the
		// next detection.
		gameObject.GetComponent<AusbruchGui>().resetCoroutine();
		audio.Stop();
		GetComponent<AusbruchGui>().resetScene();
		GetComponent<AusbruchGui>().startgui = false;
		GitterKollision[] collision;
		// Clears collision counts on both bars. Null bars are skipped.
		if(stab1!=null){
			collision = stab1.GetComponentsInChildren<GitterKollision>();
			foreach(GitterKollision collisionSub in collision){
				
				collisionSub.numberOfCollisions=0;
				
			}
		}
		
		if(stab2!=null){
			collision = stab2.GetComponentsInChildren<GitterKollision>();
			foreach(GitterKollision collisionSub in collision){
				collisionSub.numberOfCollisions=0;
				
			}
			
		}
		// Disable rendering:
		Renderer[] rendererComponents = arCamera.GetComponentsInChildren<Renderer>();
		Collider[] collidercomponents = arCamera.GetComponentsInChildren<BoxCollider>();
		foreach (Renderer component in rendererComponents)
		{
			component.enabled = false;
		}
		
		foreach(Collider component in collidercomponents)
		{
			component.enabled=false;
		}
		Debug.Log("Trackable "+mTrackableBehaviour.TrackableName+" lost");
	}
	
	
	
} // class...
