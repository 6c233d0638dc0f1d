/*
 * Shows a full-screen frame on a repeating cycle, with localized label text that changes and a
 * tappable area that opens an external link. startGUI starts a looping timer, at most once until
 * resetGUI. Every 30 seconds that timer shows the frame for 20 seconds and switches its label
 * halfway through. OnGUI draws the frame only while both the ARCamera's help text and its share
 * dialogue are closed. While drawing, it clears the startgui flag of the ARCamera's
 * InstruktionsGUI.
 */
using UnityEngine;
using System.Collections;

public class PuzzleGUI : MonoBehaviour {
	
	public Texture2D rahmen;
	public Font myfont;
	[HideInInspector]
	public bool startgui;
	private bool isCoroutineStarted;
	public GUISkin noneskin;
	private GameObject arcamera;

	/// <summary>
	/// Key passed to LocalizationText; it stays empty until the timer first sets it, in the same
	/// step that turns startgui on.
	/// </summary>
	private string rahmenLabel = string.Empty;


	// Use this for initialization
	void Start () {
		arcamera = GameObject.Find ("ARCamera");
	}



	void OnGUI(){
	
		if (!arcamera.GetComponent<NoTrackingGUI>().showInfo  && !arcamera.GetComponent<ScreenshotGUI>().drawShareDialogue){
			if(startgui){
				arcamera.GetComponent<InstruktionsGUI>().startgui = false;
				// Integer division: a 1280 px tall screen gives 640 - 580 = 60, and a 720 px tall
				// one gives -220.
				float topoff = Screen.height/2 - 580;
				GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty);
				
				int screenWidth = Screen.width;
				int screenHeight = Screen.height;
				// QuickHack dynamic portrait size
				float portraitsizefactor = 1f;
				// The checks cascade on width: a 720 px wide screen passes only the 960 check and
				// gets 0.9.
				if(screenWidth<=960){
					portraitsizefactor = 0.9f;
				}
				if(screenWidth<=640){
					portraitsizefactor = 0.8f;
				}
				if(screenWidth<=320){
					portraitsizefactor = 0.6f;
				}
				
				GUIStyle rahmentextstyle = new GUIStyle();
				rahmentextstyle.fontSize = 50;
				rahmentextstyle.font = myfont;
				rahmentextstyle.normal.textColor = Color.white;
				rahmentextstyle.alignment = TextAnchor.MiddleCenter;
				
				float heightbox = 926f;
				float widthbox = 486f;
				float topbox = 120 + topoff;
				float topoffbox = 60;
				float lefthelpbox = 850;
				float extraboxtopoffset = 20;
				float boxheight = 0;
				float rotOffset = 0;
				
				// Schauskasten oder Portrait Mode
				if (Screen.height < (heightbox * portraitsizefactor)) {
					// Rotates only when the screen is shorter than the scaled 926 px frame and the
					// device reports landscape; the frame then moves 60 px left and 50 px down.
					if ((Input.deviceOrientation == DeviceOrientation.LandscapeLeft) || (Input.deviceOrientation == DeviceOrientation.LandscapeRight)) {
							rotOffset = -60;
							topoff = topoff + 50;
							GUIUtility.RotateAroundPivot(90.0F, new Vector2(Screen.width / 2, Screen.height / 2));
					
					}
				}
				
				
				// Der Rahmen wird hier gemalt!
				GUI.Box(new Rect((Screen.width - (rahmen.width*portraitsizefactor) )/ 2 + 60 + rotOffset, 130 + topoff,485* portraitsizefactor+10, lefthelpbox*portraitsizefactor ), string.Empty);
				GUI.DrawTexture(new Rect((Screen.width - (rahmen.width*portraitsizefactor)) / 2 + rotOffset, 110 + topoff, 605 * portraitsizefactor, heightbox * portraitsizefactor), rahmen, ScaleMode.ScaleAndCrop, true, 0.0F);

				
				// Schauskasten oder Portrait Mode
				float yAxisOffset = 0f;
				// Rotates back before the labels when the screen is shorter than the scaled frame
				// texture and the device is in landscape, then moves the labels 120 px down.
				if(Screen.height < ( rahmen.height*portraitsizefactor)){
				
					if((Input.deviceOrientation == DeviceOrientation.LandscapeLeft) || (Input.deviceOrientation == DeviceOrientation.LandscapeRight)){
							GUIUtility.RotateAroundPivot(-90.0F , new Vector2(Screen.width/2 ,Screen.height/2));
							yAxisOffset = 120f;
					}
				}
				
				GUI.Label (new Rect((Screen.width - (rahmen.width*portraitsizefactor))/2 + 70, boxheight + 180 + topoff + yAxisOffset, 470*portraitsizefactor, lefthelpbox*portraitsizefactor*0.5f), LocalizationText.GetText (rahmenLabel), rahmentextstyle);
				// The lower label fills the last quarter of the scaled 850 px help height: with
				// factor 1 and topoff 60 it starts at y = 827.5 and is 212.5 px tall.
				GUI.Label (new Rect((Screen.width - (rahmen.width*portraitsizefactor))/2 + 70, 130+topoff+lefthelpbox*portraitsizefactor*0.75f, 470*portraitsizefactor, lefthelpbox*portraitsizefactor*0.25f), LocalizationText.GetText ("vollversionladen"), rahmentextstyle);

				GUI.skin = noneskin;
				// The invisible button uses exactly this label's rect, so tapping the
				// "vollversionladen" text opens the link.
				if(GUI.Button(new Rect((Screen.width - (rahmen.width*portraitsizefactor))/2 + 70, 130+topoff+lefthelpbox*portraitsizefactor*0.75f, 470*portraitsizefactor, lefthelpbox*portraitsizefactor*0.25f), string.Empty)){
					Application.OpenURL("https://play.google.com/store/apps/details?id=de.sylarix.valrinexandroid&hl=de");
				}
				GUI.skin = null;
				
			}
			
		}
	}
	
	/// <summary>
	/// Each cycle is 10 s hidden, 10 s with "vollversion2", 10 s with "facebook2", then hidden
	/// again; the endless loop ends only through StopAllCoroutines in resetGUI.
	/// </summary>
	IEnumerator waitAndSetBool() {

		for(;;){
			yield return new WaitForSeconds(10f);
			this.startgui = true;
			this.rahmenLabel = "vollversion2";
			yield return new WaitForSeconds(10f);
			this.rahmenLabel = "facebook2";
			yield return new WaitForSeconds(10f);
			this.startgui = false;
		}
		
	}

	public void startGUI(){
		// The flag stops repeated found events from stacking several cycles; resetGUI clears it so
		// the next startGUI begins a fresh cycle.
		if(!isCoroutineStarted){
			StartCoroutine(waitAndSetBool());
			isCoroutineStarted = true;
		}
	}

	public void resetGUI(){
		StopAllCoroutines();
		startgui = false;
		isCoroutineStarted = false;
	}
	
}
