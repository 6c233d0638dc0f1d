/*
 * Draws a full-screen panel with the localized "seite_weiter" message on every GUI pass. On each
 * pass it also clears the startgui flag of the ARCamera's InstruktionsGUI, which hides the
 * instructions. Start looks up the ARCamera object once by name, so that object must exist before
 * the first OnGUI. In landscape the panel is drawn rotated 90 degrees about the screen centre, and
 * the rotation is undone afterwards.
 */
using UnityEngine;

public class NoContentGUI: MonoBehaviour {
	
	public Texture2D rahmen;
	public Font myfont;
	
	private GameObject arcamera;
	
	// Use this for initialization
	
	void Start () {
		arcamera = GameObject.Find ("ARCamera");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
			
		float topoff = Screen.height/2 - 580;
		
		// This runs on every OnGUI call, not once, so the flag is cleared again on every pass for
		// as long as this component draws.
		arcamera.GetComponent<InstruktionsGUI>().startgui = false;
		
		GUIStyle fontStyle = new GUIStyle();
		fontStyle.fontSize = 50;
		fontStyle.font = myfont;
		fontStyle.normal.textColor = Color.white;
		fontStyle.alignment = TextAnchor.MiddleCenter;
		
		float sh = Screen.height;
		float sw = Screen.width;
		
		float portraitscalefactor = 1f;
		// The height checks cascade and the last match wins: a 700 px tall screen passes the 1280,
		// 1024, 854 and 800 checks and ends with font size 30 and factor 0.6.
		if (sh <= 1280) {
			fontStyle.fontSize = 50;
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
		
		GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty);
		
		float rotOffset = 0f;
		// Landscape is detected from the screen size, not from the device orientation.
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
			
			
			// This rotates the GUI matrix so the frame appears turned on a landscape screen; the
			// matching -90 below has to come after the drawing, or the rest of this pass stays
			// rotated.
			GUIUtility.RotateAroundPivot(90.0F , new Vector2(Screen.width/2 ,Screen.height/2));
		}

		// Drawing
		RahmenUndText.Instance.showGUI(LocalizationText.GetText("seite_weiter"),string.Empty);
		
		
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
}
