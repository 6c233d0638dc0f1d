/*
 * Shows or hides the instrument content under this object as its image target is found or lost.
 * Start registers with the TrackableBehaviour on the same object and then hides everything through
 * OnTrackingLost. On find, it cancels the camera's NoTrackingGUI, starts looped audio, enables
 * child behaviours, renderers and colliders, and starts InstrumenteGUI. On loss, it reverses these
 * steps, resets the InstrumenteGUI timer, and runs extra cleanup for objects named "Kofferpacken"
 * or "FindeCindyClara".
 */
using UnityEngine;

public class InstrumenteTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
	private TrackableBehaviour mTrackableBehaviour;
	public GameObject arcamera;
	public AudioClip hintergrundmusik;

	
	void Start()
	{
		setQualityToIos();
		
		
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
		if (mTrackableBehaviour)
		{
			mTrackableBehaviour.RegisterTrackableEventHandler(this);
		}

		// Hides the content and activates NoTrackingGUI until the tracker first reports the
		// target.
		OnTrackingLost();
	}

	public void OnTrackableStateChanged(
		TrackableBehaviour.Status previousStatus,
		TrackableBehaviour.Status newStatus)
	{
		// Only DETECTED and TRACKED count as found, and every other status runs the lost path.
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
		// arcamera must be assigned and carry a NoTrackingGUI. The legacy audio shortcut needs an
		// AudioSource on this object.
		arcamera.GetComponent<NoTrackingGUI>().cancelAllGUI();
		audio.loop=true;
		audio.volume = 0.3f;
		audio.Play();
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] colliderComponents= GetComponentsInChildren<Collider>();
		// This includes components on this object itself, so everything disabled on loss comes
		// back.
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
		
		// Arms the intro panel so it draws on its next OnGUI call.
		this.gameObject.GetComponent<InstrumenteGUI>().startgui = true;
		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
	}


	private void OnTrackingLost()
	{
		arcamera.GetComponent<NoTrackingGUI>().activate=true;
		audio.Stop();
		// Stops the panel's pending timers and sets startgui true again, ready for the next find.
		this.gameObject.GetComponentInChildren<InstrumenteGUI>().resetCoroutine();
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] colliderComponents= GetComponentsInChildren<Collider>();
		
		// Disable rendering:
		MonoBehaviour[]  behaviours = GetComponentsInChildren<MonoBehaviour>();
		foreach(MonoBehaviour mb in behaviours)
		{
			// This handler type is not in the list, so it is disabled along with every other
			// unlisted behaviour.
			if(!(mb is DefaultTrackableEventHandler  || mb is AusbruchTrackableEventhandler || mb is SternensucheTrackableEventHandler  || mb is BegruessungTrackableEventHAndler || mb is ImageTarget || mb is ImageTargetBehaviour)){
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
		ImageTargetBehaviour[] imb = GetComponents<ImageTargetBehaviour>();
		foreach(ImageTargetBehaviour mb in imb)
		{
			mb.enabled = true;
		}
		
		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
		
		// The extra cleanup is chosen by the exact GameObject name and runs after the general
		// disabling above.
		if(this.gameObject.name.Equals("Kofferpacken"))
		{
			this.gameObject.GetComponent<DragMe>().enabled = false;
		}
		
		if(this.gameObject.name.Equals("FindeCindyClara"))
		{
			this.gameObject.GetComponentInChildren<TouchtoShowText>().hideAllGuis();
		
		}
	}

}
