/*
 * Connects a Vuforia target to the puzzle content. When the target is detected or tracked, its
 * child renderers and colliders are enabled, looping audio plays, the PuzzleGUI cycle starts and
 * the ARCamera's no-tracking hint is cancelled. Any other status hides and disables the same
 * components, stops the audio, resets the animations and the PuzzleGUI, and asks NoTrackingGUI to
 * show its hint. Start calls the lost path once so the content begins hidden.
 */
using UnityEngine;
using Vuforia;

public class PuzzleTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
	private TrackableBehaviour mTrackableBehaviour;
	private GameObject arcamera;
	


	void Start()
	{
		Debug.Log("-------- Start method in PuzzleTrackableEventhandler");
		arcamera = GameObject.Find ("ARCamera");
		setQualityToIos();
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
		// Without a TrackableBehaviour on this object no events arrive, and only the first lost
		// call in Start runs.
		if (mTrackableBehaviour)
		{
			mTrackableBehaviour.RegisterTrackableEventHandler(this);
		}

		OnTrackingLost();
	}
	
	
	public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus,
	                                    TrackableBehaviour.Status newStatus)
	{
		// Every status other than these two takes the hidden path.
		if (newStatus == TrackableBehaviour.Status.DETECTED ||
		    newStatus == TrackableBehaviour.Status.TRACKED)
		{
			OnTrackingFound();
		}
		else
		{
			OnTrackingLost();
		}
	}


	private void setQualityToIos(){
	}


	private void OnTrackingFound()
	{

		Debug.Log ("------------OnTracking Found started!!!!");
		arcamera.GetComponent<NoTrackingGUI>().cancelAllGUI();
		audio.loop = true;
		audio.volume = 0.3f;
		audio.Play ();
		// GetComponentsInChildren includes this object's own components; the objects stay active,
		// so their scripts keep running while hidden.
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] colliderComponents = GetComponentsInChildren<Collider>();
		
		// Enable rendering:
		foreach (Renderer component in rendererComponents)
		{
			component.enabled = true;
		}
		
		// Enable colliders:
		foreach (Collider component in colliderComponents)
		{
			component.enabled = true;
		}
		
		gameObject.GetComponent<PuzzleGUI>().startGUI();
		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
		Debug.Log ("------------OnTracking Found Ended!!!!");

	}
	
	
	private void OnTrackingLost()
	{
		Debug.Log ("------------OnTrackingLost  Started!!!!");
		// This only requests the hint; NoTrackingGUI shows it after its two-second delay, unless
		// tracking returns first and cancelAllGUI stops it.
		arcamera.GetComponent<NoTrackingGUI>().activate = true;

		audio.Stop ();
		// Requires a ValrinexAbschiedsidle component among the children. Without one, this call
		// throws.
		gameObject.GetComponentInChildren<ValrinexAbschiedsidle>().resetAnimations();
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] colliderComponents = GetComponentsInChildren<Collider>();
		
		// Disable rendering:
		foreach (Renderer component in rendererComponents)
		{
			component.enabled = false;
		}
		
		// Disable colliders:
		foreach (Collider component in colliderComponents)
		{
			component.enabled = false;
		}
		
		gameObject.GetComponent<PuzzleGUI>().resetGUI();
		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
		Debug.Log ("------------OnTrackingLost  Started!!!!");
	}
	

}
