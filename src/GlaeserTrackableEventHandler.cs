/*
 * Shows or hides everything under this object as its image target is found or lost by the tracker.
 * Start registers this handler with the TrackableBehaviour on the same object and then calls
 * OnTrackingLost, so the content begins hidden. DETECTED or TRACKED leads to OnTrackingFound,
 * which cancels the camera's NoTrackingGUI, starts looped audio, enables child behaviours,
 * renderers and colliders, and starts the glass GUI. Any other status leads to OnTrackingLost,
 * which reactivates NoTrackingGUI, stops audio, resets the glass GUI timer and disables those
 * components again.
 */
using UnityEngine;

public class GlaeserTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
	private TrackableBehaviour mTrackableBehaviour;
	private bool firstRun;
	/// <summary>
	/// Must be assigned and carry a NoTrackingGUI, because both tracking methods call GetComponent
	/// on it without a null check.
	/// </summary>
	public GameObject arcamera;
	
	void Start()
	{
		setQualityToIos();
		
		firstRun = false;
		
		// Registration is guarded, but OnTrackingLost reads mTrackableBehaviour.TrackableName, so
		// the object is expected to carry a TrackableBehaviour.
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
		if (mTrackableBehaviour)
		{
			mTrackableBehaviour.RegisterTrackableEventHandler(this);
		}
		
		OnTrackingLost();
	}

	public void OnTrackableStateChanged(
		TrackableBehaviour.Status previousStatus,
		TrackableBehaviour.Status newStatus)
	{
		// Only DETECTED and TRACKED count as found, and every other status runs OnTrackingLost,
		// even when the previous status was already a lost one.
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
	
	void setQualityToIos()
	{
	}

	private void OnTrackingFound()
	{
		arcamera.GetComponent<NoTrackingGUI>().cancelAllGUI();
		// The legacy audio shortcut needs an AudioSource on this object.
		audio.loop=true;
		audio.volume = 0.3f;
		audio.Play();
		
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] colliderComponents= GetComponentsInChildren<Collider>();
		// GetComponentsInChildren also returns components on this object, so this turns back on
		// every behaviour that OnTrackingLost disabled.
		MonoBehaviour[]  behaviours = GetComponentsInChildren<MonoBehaviour>();
		
		foreach(MonoBehaviour mb in behaviours)
		{
			mb.enabled = true;
		}
		ImageTargetBehaviour[] imb = GetComponents<ImageTargetBehaviour>();
		foreach(ImageTargetBehaviour mb in imb)
		{
			mb.enabled = true;
		}
		
		foreach(Renderer comp in rendererComponents)
		{
			comp.enabled = true;
		}
		
		foreach(Collider comp in colliderComponents)
		{
			comp.enabled = true;
		}
		
		// Setting startgui makes GlassGuiHandler draw its intro panel on its next OnGUI call.
		gameObject.GetComponent<GlassGuiHandler>().startgui = true;
		gameObject.GetComponent<TouchtoAddForce>().resetGlaeser();
		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
		
	}


	private void OnTrackingLost()
	{
		arcamera.GetComponent<NoTrackingGUI>().activate=true;
		audio.Stop();
		// This stops the panel's pending 10-second timers and sets startgui back to true, so the
		// intro panel appears again after the next find.
		gameObject.GetComponentInChildren<GlassGuiHandler>().resetCoroutine();
		
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] colliderComponents= GetComponentsInChildren<Collider>();
		
		// Disable rendering:
		MonoBehaviour[]  behaviours = GetComponentsInChildren<MonoBehaviour>();
		foreach(MonoBehaviour mb in behaviours)
		{
			// Only the listed handler and image target types stay enabled. Everything else in the
			// hierarchy is disabled, including this handler and GlassGuiHandler, whose OnGUI then
			// stops running.
			if(!(mb is DefaultTrackableEventHandler  || mb is AusbruchTrackableEventhandler || mb is SternensucheTrackableEventHandler || mb is BegruessungTrackableEventHAndler|| mb is ImageTarget || mb is ImageTargetBehaviour))
			{
			mb.enabled = false;
			}
		}

		foreach(Renderer comp in rendererComponents)
		{
			comp.enabled = false;
		}
		
		foreach(Collider comp in colliderComponents)
		{
			comp.enabled = false;
		}
		// Re-enables the ImageTargetBehaviour on this object after the loop above.
		ImageTargetBehaviour[] imb = GetComponents<ImageTargetBehaviour>();
		foreach(ImageTargetBehaviour mb in imb)
		{
			mb.enabled = true;
		}

		
		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
	}
}
