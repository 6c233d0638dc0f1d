using UnityEngine;

/// <summary>
/// This trackable event handler checks whether the marker is actually being tracked and decides based
/// on that, whether to show the model and start the sound. It is added via the inspector to the
/// Emtpy GameObject which works as an anchor for the actual 3D model in the scene.
/// </summary>
public class BallonTrackableEventHandler : MonoBehaviour, ITrackableEventHandler {
	
	private TrackableBehaviour mTrackableBehaviour;

	public GameObject arcamera;
	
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
		arcamera.GetComponent<NoTrackingGUI>().cancelAllGUI();
		audio.loop = true;
		audio.volume = 0.3f;
		audio.Play();
		
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] colliderComponents = GetComponentsInChildren<Collider>();
		// Enables every behaviour in the hierarchy, including those switched off in
		// OnTrackingLost.
		MonoBehaviour[] monobehaviours = GetComponentsInChildren<MonoBehaviour>();
		foreach (MonoBehaviour behaviour in monobehaviours){
			
			behaviour.enabled = true;
			
			
		}
		foreach (ImageTargetBehaviour behaviour in GetComponents<ImageTargetBehaviour>()){
			
			behaviour.enabled = true;
		}
		// Enable rendering:
		foreach (Renderer component in rendererComponents)
		{
			
			component.enabled = true;
			
		}
		foreach(Collider component in colliderComponents)
		{
			component.enabled=true;
		}
		// activate must be called for the winning overlay to show. startgui brings the intro back
		// on each new detection.
		gameObject.GetComponent<BallonGUI>().activate();
		gameObject.GetComponent<BallonGUI>().startgui=true;
		
		
		Debug.Log("Trackable "+mTrackableBehaviour.TrackableName+" found");
	}
	
	
	/// <summary>
	/// Stops sound and hides the object if it is not being tracked.
	/// </summary>
	private void OnTrackingLost()
	{
		
		arcamera.GetComponent<NoTrackingGUI>().activate=true;
		audio.Stop();
		
		// Disable rendering:
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] colliderComponents = GetComponentsInChildren<Collider>();
		MonoBehaviour[] monobehaviours = GetComponentsInChildren<MonoBehaviour>();
		foreach (MonoBehaviour behaviour in monobehaviours){
			// Tracking handlers and image target components stay enabled so the page can still be
			// detected and this handler still gets callbacks.
			if(!(behaviour is DefaultTrackableEventHandler)&&!(behaviour is AusbruchTrackableEventhandler)
			   &&!(behaviour is SternensucheTrackableEventHandler)&&!(behaviour is BegruessungTrackableEventHAndler)
			   &&!(behaviour is ImageTarget)&&!(behaviour is ImageTargetBehaviour)&&!(behaviour is BallonTrackableEventHandler))
				
				behaviour.enabled = false;
				
		}
		foreach (Renderer component in rendererComponents)
		{
			component.enabled = false;
		}
		foreach(Collider component in colliderComponents)
		{
			component.enabled=false;
		}
		// Keeps the image target on this object enabled after all the loops above.
		foreach (ImageTargetBehaviour behaviour in GetComponents<ImageTargetBehaviour>()){
			behaviour.enabled = true;
		}
		gameObject.GetComponent<BallonGUI>().deactivate();
		// GetComponentInChildren also finds the component on this object itself.
		gameObject.GetComponentInChildren<BallonGUI>().resetCoroutine();
		
		
		Debug.Log("Trackable "+mTrackableBehaviour.TrackableName+" lost");
	}
	
	
	
} // class...
