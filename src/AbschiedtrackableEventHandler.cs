using UnityEngine;
using System.Collections;

/// <summary>
/// This trackable event handler checks whether the marker is actually being tracked and decides based
/// on that, whether to show the model and start the sound. It is added via the inspector to the
/// Emtpy GameObject which works as an anchor for the actual 3D model in the scene.
/// </summary>
public class AbschiedtrackableEventHandler : MonoBehaviour, ITrackableEventHandler {
	
	private TrackableBehaviour mTrackableBehaviour;

	public GameObject arcamera;
	/// <summary>
	/// Initialization of Vuforia callback methods, based on the quality and the tracking status.
	/// </summary>
	void Start()
	{
		Debug.Log("-------- Start method in Abschiedstrackableeventhandler");
		setQualityToIos();
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
		if (mTrackableBehaviour)
		{
			mTrackableBehaviour.RegisterTrackableEventHandler(this);
		}
		// Runs the lost path once at start, so the model, sound and curtain stay hidden until the
		// page is first recognised.
		OnTrackingLost();
	}
	
	
	/// <summary>
	/// Toggles the status of the 3D model each time a new status is tracked.
	/// </summary>
	public void OnTrackableStateChanged(
		TrackableBehaviour.Status previousStatus,
		TrackableBehaviour.Status newStatus)
	{
		// Only DETECTED and TRACKED count as found; every other status hides the scene again.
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
	/// Waits three seconds and then closes the curtain.
	/// </summary>
	private IEnumerator waitandCloseCurtain()
	{
		// The curtain closes three seconds after each detection unless tracking is lost first.
		yield return new WaitForSeconds(3f);
		arcamera.GetComponentInChildren<OpenCurtain>().closecurtains();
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
		// The delayed curtain close is cancelled by StopAllCoroutines in OnTrackingLost if the
		// page leaves view within three seconds.
		StartCoroutine (waitandCloseCurtain ());
			
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		// Enable rendering:
		foreach (Renderer component in rendererComponents)
		{
			component.enabled = true;
		}
		
		
	}
	
	
	/// <summary>
	/// Stops sound and hides the object if it is not being tracked.
	/// </summary>
	private void OnTrackingLost()
	{
		arcamera.GetComponent<NoTrackingGUI>().activate=true;
		// Cancels a pending curtain close so it cannot fire after the page is gone.
		StopAllCoroutines();
		audio.Stop();
		arcamera.GetComponentInChildren<OpenCurtain>().hideCurtain();
		// Clears the end message and resets the animations so the next detection starts from the
		// beginning.
		arcamera.GetComponentInChildren<OpenCurtain>().endmessage=false;
		gameObject.GetComponentInChildren<ValrinexAbschiedsidle>().resetAnimations();
		
	
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		
		foreach (Renderer component in rendererComponents)
		{
			component.enabled = false;
		}
		
		
	}
	
	
	
} // class...
