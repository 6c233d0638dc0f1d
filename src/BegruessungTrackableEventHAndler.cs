using UnityEngine;

/// <summary>
/// This trackable event handler checks whether the marker is actually being tracked and decides based
/// on that, whether to show the model and start the sound. It is added via the inspector to the
/// Emtpy GameObject which works as an anchor for the actual 3D model in the scene.
/// </summary>
public class BegruessungTrackableEventHAndler : MonoBehaviour, ITrackableEventHandler {

	private TrackableBehaviour mTrackableBehaviour;
	
	public GameObject arcamera;
	/// <summary>
	/// Initialization of Vuforia callback methods, based on the quality and the tracking status.
	/// </summary>
	void Start()
	{
		// Turns the instruction overlay on before the first OnTrackingLost call.
		arcamera.GetComponent<InstruktionsGUI>().startgui=true;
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
	/// Renderes the object visible, opens the curtains and starts the sound played.
	/// </summary>
	private void OnTrackingFound()
	{
		// Both overlays are cleared before the curtain opens, so neither covers the scene.
		arcamera.GetComponent<InstruktionsGUI>().cancelAllGUI();
		arcamera.GetComponent<NoTrackingGUI>().cancelAllGUI();
		arcamera.GetComponentInChildren<OpenCurtain>().opencurtains();
		
		audio.loop = true;
		audio.volume = 0.3f;
		audio.Play();
		
		// Enable rendering:
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] collidercomponents = GetComponentsInChildren<Collider>();
		MonoBehaviour[] monobehaviours = GetComponentsInChildren<MonoBehaviour>();
		foreach (MonoBehaviour behaviour in monobehaviours){
			
			behaviour.enabled = true;
		}

		foreach (Renderer component in rendererComponents)
		{
			component.enabled = true;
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
		
		arcamera.GetComponent<NoTrackingGUI>().activate=true;
		audio.Stop();
		
		arcamera.GetComponentInChildren<OpenCurtain>().hideCurtain();
		// Stops any coroutine still running on the curtain component so it cannot act after
		// tracking is lost.
		arcamera.GetComponentInChildren<OpenCurtain>().StopAllCoroutines();
		// Clears the start message flag so the next detection begins without it.
		arcamera.GetComponentInChildren<OpenCurtain>().startmessage=false;

		// Disable rendering:
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] collidercomponents = GetComponentsInChildren<Collider>();
		MonoBehaviour[] monobehaviours = GetComponentsInChildren<MonoBehaviour>();
		foreach (MonoBehaviour behaviour in monobehaviours){
			// Tracking handlers and image target components stay enabled so the page can still be
			// found and callbacks keep arriving.
			if(!(behaviour is DefaultTrackableEventHandler)&&!(behaviour is AusbruchTrackableEventhandler)
			   &&!(behaviour is SternensucheTrackableEventHandler)&&!(behaviour is BegruessungTrackableEventHAndler)
			   &&!(behaviour is ImageTarget)&&!(behaviour is ImageTargetBehaviour))
		
		behaviour.enabled = false;
			
		}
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
