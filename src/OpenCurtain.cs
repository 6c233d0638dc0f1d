/*
 * Runs a curtain animation and the full-screen start and end messages around it. opencurtains
 * shows the child renderers, plays the clip "Auf" forward and raises startmessage. closecurtains
 * plays the same clip backward and raises endmessage two seconds later. hideCurtain hides the
 * renderers and stops any pending timers. OnGUI draws the "hallo" prompt or the "ende" message
 * from these flags, but only while the NoTrackingGUI on the grandparent object has its help text
 * closed.
 */
using UnityEngine;
using System.Collections;

public class OpenCurtain : MonoBehaviour {
	
	private bool canmove = true;
	
	public Texture2D rahmen;
	public Font myfont;
	
	/// <summary>
	/// Set by the closecurtains timer and cleared when closecurtains is called again; while it is
	/// true, OnGUI shows the end message.
	/// </summary>
	public bool endmessage;
	public bool startmessage;

	private float topoff;
	private float screenRatio;
	private float testheight;
	private float testbreitebox;
	private float testpos;
	private float boxleftoffset;
	private float boxheight;
	private float height;
	private float width;
	private float extraboxtopoffset ;
	private float sidefactor;
	private GUIStyle myStyle;
	private float extratopoff;
	



	// Use this for initialization
	void Start () {

	}
	
	public void opencurtains(){
		print ("Opening Curtains");
		startmessage = true;
		foreach(Renderer r in gameObject.GetComponentsInChildren<Renderer>()){
			r.enabled = true;
		}
		// Resetting speed and time rewinds the clip after a reversed close; CrossFade over 0.3 s
		// with StopAll stops any other clip on this object.
		gameObject.animation["Auf"].speed = 1;
		gameObject.animation["Auf"].time = 0f;
		gameObject.animation.CrossFade("Auf",0.3f,PlayMode.StopAll);
	}
	
	IEnumerator waitAndSetStartBool() {
		yield return new WaitForSeconds(10f);
		this.startmessage = false;
	}
	
	
	void OnGUI(){
			
		// This needs a parent whose own parent carries NoTrackingGUI; while that help text is
		// open, no message is drawn.
		if(!transform.parent
				.parent.gameObject.GetComponent<NoTrackingGUI>().showInfo){
			
			GUIStyle fontStyle = new GUIStyle();
			fontStyle.fontSize = 50;
			fontStyle.font = myfont;
			fontStyle.normal.textColor = Color.white;
			fontStyle.alignment = TextAnchor.MiddleCenter;

			float sh = Screen.height;
			float sw = Screen.width;
			
			float portraitscalefactor = 1f;
			if (sh <= 1280) {
				fontStyle.fontSize = 45;
				portraitscalefactor = 0.8f;
			}
			if (sh <= 1024) {
				fontStyle.fontSize = 35;
				portraitscalefactor = 0.7f;
			}
			if (sh <= 854) {
				fontStyle.fontSize = 30;
				portraitscalefactor = 0.65f;
			}
			if (sh <= 800) {
				fontStyle.fontSize = 30;
				portraitscalefactor = 0.6f;
			}
			if (sh <= 480) {
				fontStyle.fontSize = 20;
				portraitscalefactor = 0.4f;
			}
			if (sh <= 320) {
				portraitscalefactor = 0.3f;
			}
			
		
			if(endmessage){
				
				
				topoff = Screen.height/2 - 580;
				
				GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty);
				
				float rotOffset = 0f;
				if (Screen.height < Screen.width) {
					
					if (sh <= 800) {
						fontStyle.fontSize = 30;
						portraitscalefactor = 0.65f;
					}
					if (sh <= 600){
						fontStyle.fontSize = 30;
						portraitscalefactor = 0.6f;
						rotOffset = -60; 
					}
					if (sh <= 480) {
						fontStyle.fontSize = 30;
						portraitscalefactor = 0.6f;
					}
					if (sh <= 320) {
						portraitscalefactor = 0.4f;
						fontStyle.fontSize = 20;
					}
					
					// Turns the message frame 90 degrees on a landscape screen; it is rotated back
					// after drawing.
					GUIUtility.RotateAroundPivot(90.0F , new Vector2(Screen.width/2 ,Screen.height/2));
				}
				
				// Drawing
				RahmenUndText.Instance.showGUI(LocalizationText.GetText("ende"), string.Empty);
				
				// Schauskasten oder Portrait Mode
				float offsetx = 60;
				float offsety = 50;
				
				bool rotated = false;
				if (Screen.height < Screen.width) {
					if(sh>320){
						offsetx = 140;
					}
					offsety = 140;
					if(Screen.height>=800){
						offsety = 250;
					}
					GUIUtility.RotateAroundPivot(-90.0F , new Vector2(Screen.width/2 ,Screen.height/2));
					rotated = true;
				}
			
			}
			
			if(startmessage){
				// This runs on every OnGUI call while startmessage is set, so several timers can
				// be pending. The first one to end clears the flag about ten seconds after the
				// message appeared, and hideCurtain stops all of them.
				StartCoroutine(waitAndSetStartBool());
				topoff = Screen.height/2 - 580;
				
				GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty);
				
				Debug.Log ("********** Height: "+ sh);
				
				float rotOffset = 0f;
				if (Screen.height < Screen.width) {

					if (sh <= 800) {
						fontStyle.fontSize = 30;
						portraitscalefactor = 0.65f;
					}
					if (sh <= 600){
						fontStyle.fontSize = 30;
						portraitscalefactor = 0.6f;
						rotOffset = -60; 
					}
					if (sh <= 480) {
						fontStyle.fontSize = 30;
						portraitscalefactor = 0.6f;
					}
					if (sh <= 320) {
						portraitscalefactor = 0.4f;
						fontStyle.fontSize = 20;
					}

					GUIUtility.RotateAroundPivot(90.0F , new Vector2(Screen.width/2 ,Screen.height/2));
				}
				
				// Drawing
				RahmenUndText.Instance.showGUI(LocalizationText.GetText("hallo"),LocalizationText.GetText("weiter"));
				
				
				// Schauskasten oder Portrait Mode
				float offsetx = 60;
				float offsety = 50;
				
				bool rotated = false;
				if (Screen.height < Screen.width) {
					if(sh>320){
						offsetx = 140;
					}
					offsety = 140;
					if(Screen.height>=800){
						offsety = 250;
					}
					GUIUtility.RotateAroundPivot(-90.0F , new Vector2(Screen.width/2 ,Screen.height/2));
					rotated = true;
				}
				
				// A new touch dismisses the start message before the timer does.
				if (Input.touches.Length>0 && Input.touches[0].phase == TouchPhase.Began)
				{
					startmessage = false;
				}
			}
			
		}
		
		
		
	}
	
	
	public void closecurtains(){
		
		endmessage = false;

		foreach(Renderer r in gameObject.GetComponentsInChildren<Renderer>()){
			r.enabled = true;
		}
		// Speed -1 with time set to the clip length plays the opening clip backward from its last
		// frame, so the curtain closes.
		gameObject.animation["Auf"].speed = -1;
		gameObject.animation["Auf"].time = gameObject.animation["Auf"].length;
		
		gameObject.animation.CrossFade("Auf",0.3f,PlayMode.StopAll);
		
		// endmessage is raised two seconds after the closing starts, not at once.
		StartCoroutine(waitandSetCloseBool());
		
		
	}
	
	IEnumerator waitandSetCloseBool() {
		yield return new WaitForSeconds(2f);
		this.endmessage = true;
	}

	/// <summary>
	/// Hides the curtain without animating; StopAllCoroutines also cancels a pending start or end
	/// message timer.
	/// </summary>
	public void hideCurtain(){
		foreach(Renderer r in gameObject.GetComponentsInChildren<Renderer>()){
			r.enabled = false;
		}
		StopAllCoroutines();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Waits for the length of clip "Auf" on the child "Vorhang" before setting canmove; if that
	/// child is missing, transform.Find returns null and the .gameObject access throws.
	/// </summary>
	IEnumerator waitandsetBool() {
		GameObject vorhang = transform.Find ("Vorhang").gameObject;
		yield return new WaitForSeconds(vorhang.animation["Auf"].length);
		canmove = true;
	}
	
}
