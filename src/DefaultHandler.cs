using UnityEngine;

public class DefaultHandler : MonoBehaviour, ITrackableEventHandler {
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

		if (audio) {
			audio.loop= true;
			audio.volume = 0.3f;
			audio.Play ();
		}
		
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
		
		if (gameObject.name.Equals ("Kofferpacken")) {
			gameObject.GetComponent<KofferGUI>().startgui = true;

			gameObject.GetComponent<KofferGUI>().enableCubeColliders ();

			gameObject.GetComponent<DragMe>().enabled = true;
			GetComponent<KofferGUI>().resetGUI();
			gameObject.GetComponentInChildren<DestroyCollision>().hidePlatzhalterObjects();
		}

		if (gameObject.name.Equals ("Zirkus") || gameObject.name.Equals ("Zirkuslinks")) {
			gameObject.GetComponent<ZirkusGUI>().startgui = true;
		}
		

		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
	}
	
	
	private void OnTrackingLost(){
		// Pause GUI
		if (arcamera != null) {
			if(arcamera.GetComponent<NoTrackingGUI> () != null)
				arcamera.GetComponent<NoTrackingGUI> ().activate = true;
		}
		// pause audio
		if (audio) {
			audio.Stop();
		}
		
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
			   !(behaviour is ImageTargetBehaviour) &&
			   !(behaviour is DefaultHandler))
			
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
		

		
		if (gameObject.name.Equals ("Kofferpacken")){
			gameObject.GetComponent<DragMe>().enabled = false;
			gameObject.GetComponentInChildren<KofferGUI>().resetCoroutine();


		}

		if (gameObject.name.Equals ("FindeCindyClara")) {
			gameObject.GetComponentInChildren<TouchtoShowText> ().hideAllGuis ();
		}

		if (gameObject.name.Equals ("Zirkus") || gameObject.name.Equals ("Zirkuslinks")) {
			gameObject.GetComponent<ZirkusGUI>().startgui = false;
			gameObject.GetComponent<ZirkusGUI>().resetCoroutine();

		}

	}
}
