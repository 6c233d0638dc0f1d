/*
 * Shows or hides the content under an image target as its tracking state changes. Start registers
 * with the TrackableBehaviour and calls OnTrackingLost so the content begins hidden;
 * OnTrackableStateChanged then sends DETECTED and TRACKED to OnTrackingFound and every other
 * status to OnTrackingLost. Found enables child scripts, renderers and colliders, starts looping
 * music and raises startgui on GuiManegescript; lost disables them, stops the music and activates
 * the NoTrackingGUI on arcamera. The object named Kofferpacken also has its KofferGUI and DragMe
 * switched with tracking.
 */
using System;
using UnityEngine;

public class ManegeTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
	public AudioClip hintergrundmusik;
	public GameObject arcamera;
	
	private TrackableBehaviour mTrackableBehaviour;
	
	void Start()
	{
		setQualityToIos();
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
		if (mTrackableBehaviour)
		{
			mTrackableBehaviour.RegisterTrackableEventHandler(this);
		}
		// Puts the content into the hidden state before the first detection, so arcamera, a
		// GuiManegescript and an AudioSource must already be present.
		OnTrackingLost();
	}
	
	public void OnTrackableStateChanged(
		TrackableBehaviour.Status previousStatus,
		TrackableBehaviour.Status newStatus)
	{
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
	
	void setQualityToIos(){
	}
	
	
	private void OnTrackingFound()
	{
		arcamera.GetComponent<NoTrackingGUI>().cancelAllGUI();
		
		audio.loop = true;
		audio.volume = 0.3f;
		audio.Play();
		
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] colliderComponents = GetComponentsInChildren<Collider>();
		MonoBehaviour[] monobehComponents = GetComponentsInChildren<MonoBehaviour> ();
		
		// Enables every child script, including those switched off by OnTrackingLost, before
		// renderers and colliders come on.
		foreach(MonoBehaviour monobeh in monobehComponents){
			monobeh.enabled = true;
		}
		ImageTargetBehaviour[] targetbehaviours = GetComponents<ImageTargetBehaviour> ();
		
		foreach(ImageTargetBehaviour targetbeh in targetbehaviours){
			targetbeh.enabled = true;
		}
		
		foreach (Renderer component in rendererComponents)
		{
			component.enabled = true;
		}
		
		foreach (Collider component in colliderComponents)
		{
			component.enabled = true;
		}
		// Raising startgui shows the GuiManegescript intro each time the target is found again.
		gameObject.GetComponent<GuiManegescript>().startgui = true;
		
		if(gameObject.name.Equals("Kofferpacken")){
			// enableCubeColliders also sets isTrigger on the six KofferGUI objects, after the
			// generic loop above has already turned their colliders on.
			gameObject.GetComponent<KofferGUI>().enableCubeColliders();
			gameObject.GetComponent<DragMe>().enabled = true;
		}
		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
	}
	
	
	private void OnTrackingLost()
	{
		arcamera.GetComponent<NoTrackingGUI>().activate = true;
		GetComponent<GuiManegescript>().resetTricks();
		
		audio.Stop();
		
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] colliderComponents = GetComponentsInChildren<Collider>();
		MonoBehaviour[] monobehComponents = GetComponentsInChildren<MonoBehaviour> ();
		
		foreach(MonoBehaviour monobeh in monobehComponents){
			// These handler and image target types stay enabled so tracking callbacks keep
			// reaching this object while the content is hidden; every other child script is
			// switched off.
			if(!(monobeh is DefaultTrackableEventHandler) &&
			   !(monobeh is AusbruchTrackableEventhandler) &&
			   !(monobeh is SternensucheTrackableEventHandler) &&
			   !(monobeh is BegruessungTrackableEventHAndler) &&
			   !(monobeh is ImageTarget) &&
			   !(monobeh is ImageTargetBehaviour) &&
			   !(monobeh is ManegeTrackableEventHandler))
				monobeh.enabled = false;
		}
		foreach (Renderer component in rendererComponents)
		{
			component.enabled = false;
		}
		foreach (Collider component in colliderComponents)
		{
			component.enabled = false;
		}
		ImageTargetBehaviour[] targetbehaviours = GetComponents<ImageTargetBehaviour> ();
		
		// The ImageTargetBehaviour on this object is enabled again explicitly, so it stays active
		// after the loops above.
		foreach(ImageTargetBehaviour targetbeh in targetbehaviours){
			targetbeh.enabled = true;
		}
		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
		
		
		// This runs after the hide loops, and resetGUI turns the renderers and trigger colliders
		// of KofferGUI's six objects back on, so their final state comes from it.
		if(gameObject.name.Equals("Kofferpacken")){
			this.GetComponent<DragMe>().enabled = false;
			this.GetComponent<KofferGUI>().resetGUI();
		}
		
		// Called last; GuiManegescript.resetTricks ran at the start of this method.
		GetComponentInChildren<GuiManegescript>().resetCoroutine();
	}
}
