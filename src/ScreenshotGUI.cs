/*
 * Takes a screenshot on a button tap and shows it in a framed preview, from which the user can
 * save it to the gallery, post it to Facebook, or close it. A tap sets flags that OnPostRender
 * acts on: it copies the rendered frame into a texture, and after a five-second coroutine OnGUI
 * swaps the capture button for the preview. Posting is a chain of the alert button event, an
 * optional login and two three-second coroutines that request publish permissions and send the
 * PNG, with completionHandler reporting the result.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class ScreenshotGUI : MonoBehaviour
{
	public Texture2D screenbuttontex; 
	public Texture2D Screenshotrahmen;
	public Texture2D speicherntex;
	public Texture2D fertigtex;
	/// <summary>
	/// True for 0.7 seconds after the capture button is tapped, until waitForFlagSet clears it;
	/// other code reads it through getButtonClicked.
	/// </summary>
	private bool buttonclicked = false;
	public bool GUIEnabled = true ;
	private bool savebuttonEnabled = true;
	public bool hideGUI = false;
	/// <summary>
	/// While true, OnGUI draws the preview dialog instead of the capture button; the save and close
	/// buttons set it back to false.
	/// </summary>
	public bool drawShareDialogue = false;

	private Texture2D screenshotTexture;
	private Rect ShareButtonPosition;
	private Rect SaveButtonPosition;
	private Rect DeleteButtonPosition;

	public GUISkin skin;


	private bool grab = false;
	/// <summary>
	/// PNG of the current screenshot, filled by waitandDoRelogin and sent by waitAndPostImage three
	/// seconds later.
	/// </summary>
	private byte[] bytes ;
		
	private Texture2D testscreenshot;
	private bool testbool = false ;
	
	void OnEnable()
	{
		// listen to alert events
		EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClickedEvent;
	}

	
	
	void OnDisable()
	{
		// remove alert event handlers
		EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClickedEvent;
	}

	void Update ()
	{

			
	}

	void Start ()
	{		
		FacebookAndroid.init( true );
	}

	public bool getButtonClicked(){
		return buttonclicked;
	}

	void OnGUI(){

		// Setzt die Faktoren zur Hoehenanpassung der GUI
		float h = Screen.height ;
		float w = Screen.width ;
		float size = 1 ; 

		// The tests run from largest to smallest height without else, so the last match wins: a
		// height of 800 passes the first four and ends at 0.6, 480 ends at 0.25, and anything
		// above 1280 keeps 1.
		if(h <= 1280){
			size = 0.8f ;
		
		}

		if( h <= 1024){

			size = 0.7f;

		}
		if( h <= 854){

			size = 0.65f;

		}
		if( h <= 800){
			
			size = 0.6f;
			
		}
		if( h <= 480){
			// Smartphone Aufloesung !

			size = 0.25f ;
		}

		if(h <= 320){// iPhone 4 retina
			size = 0.25f ;
		}

		if(GUIEnabled && !hideGUI && !drawShareDialogue)
		{		 

			// Scaled by size plus 0.1, centred and resting on the bottom edge; a 200-pixel-wide
			// texture at size 0.6 becomes 140 pixels wide and starts 70 pixels left of centre.
			Rect screenshotButtonPos = new Rect(Screen.width/2 - (screenbuttontex.width*(size+0.1f) /2), Screen.height - screenbuttontex.height*(size+0.1f), screenbuttontex.width*(size+0.1f), screenbuttontex.height*(size+0.1f));
			
			if (GUI.Button(screenshotButtonPos,screenbuttontex,GUIStyle.none))
			{
			
				buttonclicked = true ;
				StartCoroutine(waitForFlagSet());
				Event.current.Use();
				ScreenCapture ();
				testbool = true ;

			}
		}	
		if(screenshotTexture && drawShareDialogue){
			float screenW = Screen.currentResolution.width ;
			float screenH = Screen.currentResolution.height ;


			//Dialogelemente
			float speichernw = Mathf.Floor (speicherntex.width*size)  ;
			float fertigw = Mathf.Floor (fertigtex.width *size )  ;
			float speichernh = Mathf.Floor (speicherntex.height *size)  ;
			float fertigh = Mathf.Floor ( fertigtex.height*size )  ;
			float spielraum = 0;

			//dialogelemente postion
			float leftY = (Screen.height-(Screenshotrahmen.height*size +107*size))/3 + 930*size +10;

			float bottomY = screenH - (speichernw/2 );

			float gesamtlaenge = speichernw + fertigw + spielraum*2 +10;

			float rest =  Mathf.Floor ((w - gesamtlaenge)/2) +10 ;


			// Save ends at the horizontal centre and close starts there, so the two buttons sit
			// side by side.
			SaveButtonPosition=new Rect (screenW/2-speichernw,bottomY,speichernw,speichernh);
			DeleteButtonPosition =new Rect (screenW/2 ,bottomY,fertigw,fertigh);
			// Same rectangle the screenshot is drawn into below, so tapping the preview image
			// opens the posting alert.
			ShareButtonPosition = new Rect (screenW/2 - (468*size/2) ,screenH/2 - 900*size/2, 470*size,875*size);


			// FontStyle initialisieren
			GUIStyle fs = new GUIStyle ();

			// Standardparameter fuer den Rahmen 
			// Erstelle Vielfaches der X und Y Ausmasse, um das Bild zu skalieren
			float rahmenhoehe = Screenshotrahmen.height;
			float rahmenbreite = Screenshotrahmen.width;
			float tempCorrectionY = 110;
			float tempHelpvar = 486;
			float correctionYwhennosize = 110;
			float helpvar = 60;
			float lefthelpbox = 850;
			float marginleft = 20;
			float margintop = 20;

			// Ueberschreibt alle Parameter, falls die Hoehenaufloesung kleiner als der skalierte Rahmen ist
			if(h < Screenshotrahmen.height*size){
				
				rahmenhoehe = h/2 ;
				
				//Werte
				rahmenbreite = rahmenbreite -200 ;
				tempCorrectionY = 10f ;
				margintop = 0 ;
				marginleft = 50 ;
				correctionYwhennosize = 0;
				
				fs.fontSize = 35 ;
				tempHelpvar =  325 ;
				helpvar = 125 ;
				lefthelpbox = h ;


				
			}

			GUI.skin = skin ;
			
			if ( GUI.Button (ShareButtonPosition,"Ja")) {
				
				Debug.Log ("ShareButtonPressed") ;
				EtceteraAndroid.showAlert("Facebook",LocalizationText.GetText("posten"),LocalizationText.GetText("ja"),LocalizationText.GetText("nein"));    	
				
			}

			GUI.skin = null ;


			float ruecken = 0;

			// Drawn after the share button, so the screenshot and then the frame cover the button
			// while it still takes taps.
			GUI.DrawTexture (new Rect (screenW/2 - (468*size/2), screenH/2 - 900*size/2, 470*size, 875*size),screenshotTexture,ScaleMode.ScaleAndCrop) ;

			GUI.DrawTexture (new Rect (screenW/2 - (605*size/2), screenH/2 - 926*size/2, 605*size, 926*size),Screenshotrahmen,ScaleMode.ScaleToFit) ;
			
			if(savebuttonEnabled){


				if (GUI.Button (SaveButtonPosition,speicherntex,GUIStyle.none))
				{	
					drawShareDialogue = false ;
					Event.current.Use();
					
					
					// A local array, separate from the bytes field used for posting.
					byte[] bytes = screenshotTexture.EncodeToPNG();

					
					System.DateTime date =  System.DateTime.Now;
					// Only the time of day goes into the name, e.g. 14:03:09 gives
					// "140309Valrinex.png".
					string filename = date.ToString("HHmmss")+"Valrinex.png";
					string screenShotPath = Application.persistentDataPath+"/"+filename;
					// WriteAllBytes replaces any existing file with the same name.
					System.IO.File.WriteAllBytes(screenShotPath,bytes);
					EtceteraAndroid.saveImageToGallery(screenShotPath,filename);
					EtceteraAndroid.showToast(LocalizationText.GetText("gesichert"),true);
					
				}
				if (GUI.Button (DeleteButtonPosition,fertigtex,GUIStyle.none))
				{	
					
					drawShareDialogue = false ;
					Event.current.Use();
				}

			}

		}

		
	}


	void ScreenCapture(){
		
		hideGUI = true ;
		grab = true ;
		
	}
	
	IEnumerator waitalittlelonger(){
		
		yield return new WaitForSeconds(5);
		
		ScreenshotShareDialogue();
		
		
	}
	
	void ScreenshotShareDialogue() {

		

		drawShareDialogue =true ;
		hideGUI = false ;

		
	}
	
	void alertButtonClickedEvent( string positiveButton )
	{
		
		
		// Acts only when the clicked label is the alert's own "ja" button.
		if( positiveButton.Equals(LocalizationText.GetText("ja") ) ){
			
			EtceteraAndroid.showProgressDialog("Posting","Poste Bild");
			
			// Nothing here waits for the login to finish; the next steps run after fixed
			// three-second delays.
			if( !FacebookAndroid.isSessionValid() ){

				EtceteraAndroid.showToast(LocalizationText.GetText("log_facebook"),true);
					     FacebookAndroid.loginWithReadPermissions( new string[] { "email" } );

				
			}
			
			StartCoroutine( waitandDoRelogin() );
			
			
		}
		
	}

	IEnumerator waitForFlagSet()
	{
		
		yield return new WaitForSeconds(0.7f);
		
		buttonclicked = false ;

		
	}
	
	IEnumerator waitandDoRelogin()
	{
		
		yield return new WaitForSeconds(3);
		
		string[] permissions = new string[] { "publish_actions", "publish_stream" };
		FacebookAndroid.reauthorizeWithPublishPermissions( permissions, FacebookSessionDefaultAudience.Friends ); 
		
		bytes = screenshotTexture.EncodeToPNG();
		
		StartCoroutine( waitAndPostImage() );
		
		
	}
	
	
	/// <summary>
	/// Unity calls OnPostRender on camera scripts after the camera renders, so ReadPixels here
	/// copies the finished frame.
	/// </summary>
	void OnPostRender(){
		
		
		if(grab){
			EtceteraAndroid.showToast(LocalizationText.GetText("speichern"),true);
			
			// The old texture is destroyed before a new one replaces it, so repeated captures
			// don't keep old textures alive.
			Destroy(screenshotTexture);
			screenshotTexture = new Texture2D( Screen.width, Screen.height, TextureFormat.RGB24, false );
			screenshotTexture.ReadPixels(new Rect(0,0,Screen.width,Screen.height),0,0);
			screenshotTexture.Apply();
			grab = false ;

			StartCoroutine(waitalittlelonger());
		}
		
	}
	
	/// <summary>
	/// Hides the progress dialog opened by alertButtonClickedEvent, then logs the error or result
	/// and shows a localized failure or success toast.
	/// </summary>
	void completionHandler( string error, object result )
	{
		
		
		EtceteraAndroid.hideProgressDialog();
		
		if( error != null )
		{
			Debug.LogError( error );
			EtceteraAndroid.showToast(LocalizationText.GetText("fehlgeschlagen"),true);
		}
		else
		{
			Prime31.Utils.logObject( result );
			EtceteraAndroid.showToast(LocalizationText.GetText("erfolgreich"),true);
		}
	}
	
	
	IEnumerator waitAndPostImage()
	{
		
		yield return new WaitForSeconds(3);
		
		Facebook.instance.postImage( bytes, "Valrinex AR App",completionHandler ) ;
		
		
	}
	
}
