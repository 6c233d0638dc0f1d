/*
 * Shows or hides everything under this object according to the image target's tracking state. On
 * detection it enables scripts, renderers and box colliders, starts looping audio, resets the
 * unicorn and stars, and opens the intro panel; on loss it disables them again, apart from
 * tracking-related scripts, and resets the star counters and intro timer. Start registers with the
 * TrackableBehaviour and then runs the loss path so the scene begins hidden.
 */
using UnityEngine;

public class SternensucheTrackableEventHandler :
				MonoBehaviour,
				ITrackableEventHandler
{

	private TrackableBehaviour mTrackableBehaviour;
	public GameObject spawner ;
	public GameObject einhorn;
	public GameObject arcamera; 
	
	#region UNTIY_MONOBEHAVIOUR_METHODS

	
	void Start()
	{
		setQualityToIos();

		// Registration happens only if a TrackableBehaviour sits on this same object.
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
		if (mTrackableBehaviour)
		{
			mTrackableBehaviour.RegisterTrackableEventHandler(this);
		}
		
		OnTrackingLost();
	}

	#endregion // UNTIY_MONOBEHAVIOUR_METHODS

	#region PUBLIC_METHODS
	/// <summary>
	/// Implementation of the ITrackableEventHandler function called when the
	/// tracking state changes.
	/// </summary>
	public void OnTrackableStateChanged(
										TrackableBehaviour.Status previousStatus,
										TrackableBehaviour.Status newStatus)
	{
		// DETECTED and TRACKED show the content; any other status hides it.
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
	#endregion // PUBLIC_METHODS



	#region PRIVATE_METHODS


	private void OnTrackingFound()
	{
		
		arcamera.GetComponent<NoTrackingGUI>().cancelAllGUI();
		
		audio.loop = true ;
		audio.volume = 0.3f ;

		audio.Play();

		
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] colliderComponents = GetComponentsInChildren<BoxCollider>();
		MonoBehaviour[] alles = GetComponentsInChildren<MonoBehaviour>();
		
		// Enable rendering:
		foreach (MonoBehaviour component in alles)
		{
			component.enabled = true;        
		}

		foreach (Renderer component in rendererComponents)
		{
			// These two cylinders stay hidden when the target is found, though the loss path
			// disables them with the rest.
			if(!component.name.Equals("Cylinder003") && ! component.name.Equals("Cylinder004"))
			component.enabled = true;
		}
		
		// Enable colliders:
		foreach (Collider component in colliderComponents)
		{
			component.enabled = true;
		}
		
		// Components are enabled first, so the unicorn, spawner and SternGUI are active again
		// before being reset.
		einhorn.GetComponent<MoveObjectInC>().resetPosition();
		spawner.GetComponent<SpawnStars>().resetstars();

		gameObject.GetComponent<SternGUI>().startgui = true ;		
		
		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
	
	}
	
	
	private void OnTrackingLost()
	{
		//sichtbarkeit von allem
		arcamera.GetComponent<NoTrackingGUI>().activate = true;
	
		audio.Stop();
		
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] colliderComponents = GetComponentsInChildren<BoxCollider>();
		MonoBehaviour[] components = GetComponentsInChildren<MonoBehaviour>();



		// Disable rendering:
		for(int i = 0 ; i < components.Length ; i++){
			
			
			
			// Event handlers and image target components stay enabled so tracking changes are
			// still reported after the content is hidden.
			if( !(components[i] is DefaultTrackableEventHandler) && 
			    !(components[i] is AusbruchTrackableEventhandler) && 
			    !(components[i] is SternensucheTrackableEventHandler)  && 
			    !(components[i] is BegruessungTrackableEventHAndler) &&
			    !(components[i] is ImageTarget) && 
			    !(components[i] is ImageTargetBehaviour))
			{			
				components[i].enabled = false;
				
			}
			
			
		}
		
	
		foreach (Renderer component in rendererComponents)
		{
			
				component.enabled = false;
			
		}
		
		// Disable colliders:
		foreach (Collider component in colliderComponents)
		{
			component.enabled = false;
		}

		// Resets collected so a round after tracking returns counts from the stars still alive.
		spawner.GetComponent<SpawnStars>().resetcollected();
		gameObject.GetComponentInChildren<SternGUI>().resetCoroutine();
		
		
		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
	}
	#endregion // PRIVATE_METHODS
}
