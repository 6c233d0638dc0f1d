using UnityEngine;

public class FindeCindyClaraTrackableEventHandler : MonoBehaviour, ITrackableEventHandler {
	private TrackableBehaviour mTrackableBehaviour;
	public GameObject arcamera;
	
	void Start(){
		setQualityToIos();
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
		if (mTrackableBehaviour){
			mTrackableBehaviour.RegisterTrackableEventHandler(this);
		}
		OnTrackingLost ();
	}
	
	
	public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus,
	                                    TrackableBehaviour.Status newStatus){
		if (newStatus == TrackableBehaviour.Status.DETECTED ||
		    newStatus == TrackableBehaviour.Status.TRACKED){
			OnTrackingFound();
		}
		else{
			OnTrackingLost();
		}
	}
	
	private void setQualityToIos() {
#if UNITY_IOS
		Debug.Log ("ipad" + UnityEngine.iPhone.generation); 
		QualitySettings.SetQualityLevel((int)QualityLevel.Fast);
#endif
	}
	
	private void OnTrackingFound(){
		
		arcamera.GetComponent<NoTrackingGUI> ().cancelAllGUI ();
		
		audio.loop= true;
		audio.volume = 0.3f;
		audio.Play ();
			
		gameObject.GetComponent<FindeCindyClaraGUI>().startgui = true;
		
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] colliderComponents = GetComponentsInChildren<Collider>();
		MonoBehaviour[] behaviourComponents = GetComponentsInChildren<MonoBehaviour>();
		ImageTargetBehaviour[] imageTargetBehaviours = GetComponents<ImageTargetBehaviour>();
		
		// Enable scripts
		foreach (MonoBehaviour behaviour in behaviourComponents)
		{
			behaviour.enabled = true;
		}
		
		foreach (ImageTargetBehaviour bev in imageTargetBehaviours){
			bev.enabled = true;
		}
		
		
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
		

		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
	}
	
	
	private void OnTrackingLost(){

		arcamera.GetComponent<NoTrackingGUI> ().activate = true;
		// pause audio
		audio.Stop();
		
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] colliderComponents = GetComponentsInChildren<Collider>();
		MonoBehaviour[] behaviourComponents = GetComponentsInChildren<MonoBehaviour>();
		
		
		// Disable scripts
		foreach (MonoBehaviour behaviour in behaviourComponents)
		{
			if(!(behaviour is DefaultTrackableEventHandler) && 
			   !(behaviour is AusbruchTrackableEventhandler) && 
			   !(behaviour is SternensucheTrackableEventHandler) && 
			   !(behaviour is BegruessungTrackableEventHAndler) && 
			   !(behaviour is ImageTarget) && 
			   !(behaviour is ImageTargetBehaviour))
				
				behaviour.enabled = false;
		}
		
		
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
		
		ImageTargetBehaviour[] imageTargetBehaviours = GetComponents<ImageTargetBehaviour>();
		
		foreach (ImageTargetBehaviour bev in imageTargetBehaviours){
			bev.enabled = true;
		}
		
		Debug.Log ("Trackable " + mTrackableBehaviour.TrackableName + " lost");
		
		gameObject.GetComponentInChildren<TouchtoShowText> ().hideAllGuis ();
		gameObject.GetComponentInChildren<TouchtoShowText> ().resetClicked ();
		gameObject.GetComponentInChildren<FindeCindyClaraGUI> ().resetCoroutine ();
	}
}
