/*
 * Shows a help icon in the top-right corner once tracking has been missing for a while, and a full
 * help text when the icon is tapped. Another script asks for the icon by setting activate. Update
 * turns that request into a single two-second timer that sets showGUI, and cancelAllGUI clears
 * showGUI and stops the timer. Tapping the icon sets showInfo, which other GUI scripts read to
 * hide their own panels; any later click or touch clears it. Update also forces portrait
 * orientation every frame.
 */
using UnityEngine;
using System.Collections;
using Vuforia;

public class NoTrackingGUI : MonoBehaviour {
	
	public Texture2D icon;
	/// <summary>
	/// Set from outside to request the icon; Update consumes the request and resets this to false.
	/// </summary>
	public bool activate;
	private bool showGUI;
	private bool waiting;
	private Rect buttonrect;
	public Font myfont;
	/// <summary>
	/// Public so that other scripts can check whether the help text is open.
	/// </summary>
	public bool showInfo;
	public Texture2D rahmen;
	public GUISkin noneskin;
	private bool landscape;

	public bool getActive(){
		return this.showGUI;
	}

	// Use this for initialization
	void Start () {
		// Asks the camera for continuous autofocus once, at startup.
		CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);	
	}
	
	// Update is called once per frame
	void Update () {

		if(activate){
			print ("Activated");
			activate = false;
			// The waiting flag stops repeated requests from starting a second timer while one is
			// pending.
			if(!waiting)StartCoroutine(waitToEnableGui());
		}
		Screen.orientation = ScreenOrientation.Portrait;
	}

	void OnGUI(){
		landscape = false;
		float topoff = Screen.height/2 - 580;
		int screenWidth = Screen.width;
		int screenHeight = Screen.height;
		

		GUIStyle fontStyle = new GUIStyle();
		fontStyle.fontSize = 50;
		fontStyle.font = myfont;
		fontStyle.normal.textColor = Color.white;
		fontStyle.alignment = TextAnchor.MiddleCenter;

		float portraitscalefactor = 1f;
		if (screenHeight <= 1280) {
			fontStyle.fontSize = 40;
			portraitscalefactor = 0.8f;
		}
		if (screenHeight <= 1024) {
			fontStyle.fontSize = 32;
			portraitscalefactor = 0.7f;
		}
		if (screenHeight <= 854) {
			fontStyle.fontSize = 22;
			portraitscalefactor = 0.65f;
		}
		if (screenHeight <= 800) {
			fontStyle.fontSize = 22;
			portraitscalefactor = 0.6f;
		}
		if (screenHeight <= 480) {
			fontStyle.fontSize = 14;
			portraitscalefactor = 0.4f;
		}
		if (screenHeight <= 320) {
			portraitscalefactor = 0.3f;
		}





		// Icon size uses the same cascading height thresholds: for a 720 px tall screen and a 256
		// px icon, guipf ends at 0.25, giving a 64 x 64 rect at x = width - 64, y = 10.
		if(showGUI && !GetComponent<ScreenshotGUI>().drawShareDialogue){
			float guipf = 1f;
			if (screenHeight <= 1280) {
				guipf = 0.4f;
			}
			if (screenHeight <= 1024) {
				guipf = 0.35f;
			}
			if (screenHeight <= 854) {
				guipf = 0.3f;
			}
			if (screenHeight <= 800) {
				guipf = 0.25f;
			}
			if (screenHeight <= 480) {
				guipf = 0.2f;
			}
			if (screenHeight <= 320) {
				guipf = 0.15f;
			} 
			buttonrect = new Rect(screenWidth-icon.width * guipf,10f,icon.width*guipf ,icon.height * guipf );
			GUI.DrawTexture(buttonrect,icon, ScaleMode.ScaleToFit,true,0.0F);	
		}


		// Lays an invisible button (noneskin) over the icon rect computed above; the skin is reset
		// to null afterwards so later controls use the default skin.
		if(showGUI && !GetComponent<ScreenshotGUI>().drawShareDialogue){
			GUI.skin = noneskin;
			if(GUI.Button(buttonrect,string.Empty)){
				showInfo = true;
			}
			GUI.skin = null;
		}

		if(showInfo ){
			// Positionen des Schauskastens
			float heightbox = 926f; 
			float widthbox = 486f;
			float topbox = 130 + topoff;
			float topoffbox = 60;
			float lefthelpbox = 850;
			float boxheight = 0;
			float extraboxtopoffset = 20;
			float rotOffset = 0;
			
			if (Screen.height < Screen.width) {
				if (screenHeight <= 800) {
					fontStyle.fontSize = 30;
					portraitscalefactor = 0.65f;
				}
				if (screenHeight <= 600){
					fontStyle.fontSize = 30;
					portraitscalefactor = 0.6f;
					rotOffset = -60; 
				}
				if (screenHeight <= 480) {
					fontStyle.fontSize = 30;
					portraitscalefactor = 0.6f;
				}
				if (screenHeight <= 320) {
					portraitscalefactor = 0.4f;
					fontStyle.fontSize = 20;
				}

				// In landscape the help frame is drawn rotated 90 degrees about the screen centre
				// and rotated back below.
				GUIUtility.RotateAroundPivot(90.0F , new Vector2(Screen.width/2 ,Screen.height/2));
			}
			
			string text =  LocalizationText.GetText("helpcontent");
			RahmenUndText_Breiter.Instance.showGUI(text,string.Empty);
			
			// Schauskasten oder Portrait Mode
			float offsetx = 60;
			float offsety = 180;

			if (Screen.height < Screen.width) {
				if (screenHeight > 320) {
					offsetx = 140;
				}
				offsety = 140;
				if (Screen.height >= 800) {
					offsety = 300;
				}
				GUIUtility.RotateAroundPivot(-90.0F, new Vector2(Screen.width / 2, Screen.height / 2));
				landscape = true;
				text =  LocalizationText.GetText("helpcontent");
			}
			
			// Any mouse press or new touch during a pass that shows the help closes it.
			if (Input.GetMouseButtonDown(0))
			{
				showInfo=false;
			}

			if(Input.touches.Length>0 && Input.touches[0].phase == TouchPhase.Began){
				showInfo=false;
			}

		}
	}

	/// <summary>
	/// Keeps waiting set during the two-second delay so Update won't start another timer;
	/// cancelAllGUI clears waiting when it stops this.
	/// </summary>
	IEnumerator waitToEnableGui() {
		waiting=true;
		yield return new WaitForSeconds(2f);
		showGUI = true;
		waiting = false;
		print ("Should show GUI");
	}

	public void cancelAllGUI(){
		showGUI=false;
		waiting = false;
		StopAllCoroutines();
	}


}
