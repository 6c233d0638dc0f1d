/*
 * Shows a full-screen panel through RahmenUndText, with the cindy and weiter texts, while startgui
 * is true and NoTrackingGUI on arcamera is not showing info. FindeCindyClaraTrackableEventHandler
 * sets startgui when its target is found and calls resetCoroutine on loss, so the flag is already
 * true when the target returns. A new touch or a ten-second timer closes the panel. Font size and
 * scale follow the screen height, with extra landscape cases.
 */
using UnityEngine;
using System.Collections;

public class FindeCindyClaraGUI: MonoBehaviour {
	// GUI
	public Texture2D rahmen;
	public bool startgui = false ; 
	public Font myfont;
	public GameObject arcamera;
	void OnGUI() {

		if(!arcamera.GetComponent<NoTrackingGUI>().showInfo){
		GUIStyle textStyleSmall = new GUIStyle ();
		textStyleSmall.fontSize = 50;
		textStyleSmall.font = myfont;
		textStyleSmall.normal.textColor = Color.white;
		textStyleSmall.alignment = TextAnchor.MiddleCenter;
		
		// Displays current Choices
		float height = Screen.height;
		float width = Screen.width;
		
		
		float scale = 1;
		
		// Later thresholds override earlier ones. A height of 480 ends with fontSize 20 and scale 0.4.
		if( height <= 1280)
		{
			textStyleSmall.fontSize = 50;
			scale=0.8f;
		} 
		if( height <= 1024)
		{
			textStyleSmall.fontSize = 35;
			scale=0.7f;
		} 
		if( height <= 854)
		{
			textStyleSmall.fontSize = 30;
			scale=0.65f;
		} 
		if( height <= 800)
		{
			textStyleSmall.fontSize = 30;
			scale=0.6f;
		} 
		if( height <= 480)
		{
			textStyleSmall.fontSize = 20;
			scale=0.4f;
		} 
		if( height <= 320)
		{
			scale=0.3f;
		} 
		
		

	
		if (startgui) {
			// Clears InstruktionsGUI's flag on each pass while this panel is shown.
			arcamera.GetComponent<InstruktionsGUI>().startgui=false;
			// One timer is started per OnGUI pass, and the first to finish clears startgui about
			// ten seconds after the panel appeared.
			StartCoroutine(waitAndSetBool());
			float topoff = Screen.height/2-580;
			
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty);
			
			float rotOffset = 0;
			
			if(Screen.height < Screen.width)
			{
				if( height <= 800)
				{
					textStyleSmall.fontSize = 30;
					scale=0.65f;
				} 
				if( height <= 600)
				{
					textStyleSmall.fontSize = 30;
					scale=0.6f;
					rotOffset=-60;
				} 
				if( height <= 480)
				{
					textStyleSmall.fontSize = 30;
					scale=0.6f;
				} 
				if( height <= 320)
				{
					scale=0.4f;
					textStyleSmall.fontSize = 20;
				} 
				
				// The matrix is rotated only around the showGUI call and restored by the matching
				// -90 rotation below.
				GUIUtility.RotateAroundPivot (90, new Vector2 (Screen.width/2, Screen.height/2));
			}
			
			RahmenUndText.Instance.showGUI(LocalizationText.GetText("cindy"),LocalizationText.GetText("weiter"));

			
			float offsetx = 60;
			float offsety = 50;
			bool rotated = false;
			
			if(Screen.height < Screen.width)
			{
				if( height > 320)
					offsetx = 140;
				offsety = 140;
				if(Screen.height >= 800)
					offsety = 250;
				
				
				GUIUtility.RotateAroundPivot (-90, new Vector2 (Screen.width/2, Screen.height/2));
				rotated = true;
			}
			

			//-------------------------------------------------------------
			


			
			if (Input.touches.Length != 0) {
				// A touch on the first finger in its Began phase closes the panel at once.
				if(Input.touches[0].phase == TouchPhase.Began) {
						startgui = false;
				}
				
			}
			}
		}
	}

	/// <summary>
	/// Stopping all timers first keeps a leftover timer from hiding the panel right after it is
	/// re-armed.
	/// </summary>
	public void resetCoroutine() {
		StopAllCoroutines ();
		startgui = true;
	}
	IEnumerator waitAndSetBool(){
		yield return new WaitForSeconds (10);
		startgui = false;
	}
}
