/*
 * Draws a full-screen instruction panel through RahmenUndText while startgui is true and the
 * NoTrackingGUI on arcamera is not showing info. EinlegerTrackableEventHandler sets startgui when
 * its target is found and clears it on loss. The panel closes on a new touch or after ten seconds,
 * and resetCoroutine cancels the timers and shows it again. Font size and scale are picked from
 * the screen height.
 */
using UnityEngine;
using System.Collections;

public class EinlegerGUI: MonoBehaviour {
	// GUI
	public Texture2D rahmen;
	public Font myfont;

	public bool startgui = false ; 
	public GameObject arcamera;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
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
		
		// These checks run in sequence, so the smallest matching height wins. A height of 800 ends
		// with fontSize 30 and scale 0.6.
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
			// A new timer starts on each OnGUI pass while the panel is drawn, so the earliest one
			// closes it about ten seconds after it opened.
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
				
				// In landscape the GUI matrix is turned 90 degrees about the screen centre for the
				// showGUI call. The -90 rotation below turns it back for any later drawing.
				GUIUtility.RotateAroundPivot (90, new Vector2 (Screen.width/2, Screen.height/2));
			}

			RahmenUndText.Instance.showGUI(LocalizationText.GetText("foto_valrinex"), "");
			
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
				// Only the first touch is checked, and only in its Began phase.
				if(Input.touches[0].phase == TouchPhase.Began) {
					startgui = false;
				}
				
			}
		}
	  }
	}
	
	IEnumerator waitAndSetBool(){
		yield return new WaitForSeconds (10);
		startgui = false;
	}
	
	/// <summary>
	/// Stops pending timers before setting the flag again, so an old timer cannot close the panel
	/// soon after it reopens.
	/// </summary>
	public void resetCoroutine() {
		StopAllCoroutines ();
		startgui = true;
	}
}
