/*
 * Draws full-screen panels over the glass scene while the camera's NoTrackingGUI.showInfo is
 * false. When startgui is set by the tracking handler, it draws an intro panel through
 * RahmenUndText, clears InstruktionsGUI.startgui, and closes the panel on a touch or after a
 * 10-second coroutine. Whenever none of the objects in glaeserlist is being rendered, it draws a
 * second panel, and a touch on it calls TouchtoAddForce.resetGlaeser. resetCoroutine, called on
 * tracking loss, stops the timers and arms the intro panel again.
 */
using UnityEngine;
using System.Collections;

public class GlassGuiHandler : MonoBehaviour {

	/// <summary>
	/// Every entry needs a renderer, since the loop in OnGUI reads gla.renderer. An empty array
	/// leaves guibool true, so the second panel shows on every call.
	/// </summary>
	public GameObject[] glaeserlist;
	public Texture2D rahmen;
	public Font myfont;			
	public bool startgui;
	private bool guibool;
	
	private int width;
	private int height;
	
	public GameObject arcamera;
	
	void OnGUI()
	{
		if(!arcamera.GetComponent<NoTrackingGUI>().showInfo){
		GUIStyle fontstyle = new GUIStyle ();
			fontstyle.fontSize = 50;
			fontstyle.font =myfont;
			fontstyle.normal.textColor = Color.white;
			fontstyle.alignment = TextAnchor.MiddleCenter;
			
			
			float h = Screen.height;
			float w = Screen.width;
			float ratioForRessource = 1.0f;
			// These checks are not else-if, so the smallest matching threshold wins. For h = 800,
			// the 1280, 1024, 854 and 800 checks all match, which gives fontSize 30 and ratio 0.6.
			// Above 1280 the values stay at 50 and 1.0.
			if(h<=1280)
			{
				fontstyle.fontSize = 50;
				ratioForRessource = 0.8f;
			}
			if(h<=1024)
			{
				fontstyle.fontSize = 35;
				ratioForRessource = 0.7f;
			}
			if(h<=854)
			{
				fontstyle.fontSize = 30;
				ratioForRessource = 0.65f;
			}
			if(h<=800)
			{
				fontstyle.fontSize = 30;
				ratioForRessource = 0.6f;
			}
			if(h<=480)
			{
				fontstyle.fontSize = 20;
				ratioForRessource = 0.4f;
			}
			if(h<=320)
			{
				ratioForRessource = 0.3f;
		}
		
		if (startgui)
		{
			arcamera.GetComponent<InstruktionsGUI>().startgui=false;
			// OnGUI can run several times per frame, so a new 10-second timer starts on every call
			// while startgui is true. Whichever timer finishes first clears the flag.
			StartCoroutine(waitAndSetBool());
			float topoff = ((Screen.height/2) - (580));
	GUI.Box(new Rect(0, 0, Screen.width, Screen.height),string.Empty);
			w = Screen.width;
			h = Screen.height;
			
			float rotOffset= 0.0f;
			// In landscape the GUI matrix is rotated 90° about the screen centre before the panel
			// is drawn. The rotation stays in effect for the rest of this OnGUI call.
			if(Screen.height<Screen.width)
			{
			if(h <=800)
			{
				fontstyle.fontSize = 30;
				ratioForRessource = 0.65f;
			}
			if(h <=600)
			{
				fontstyle.fontSize = 30;
				ratioForRessource = 0.6f;
				rotOffset = -60;
			}
			if(h <=480)
			{
				fontstyle.fontSize = 30;
				ratioForRessource = 0.6f;
			}
			if(h <=320)
			{
				ratioForRessource = 0.4f;
				fontstyle.fontSize = 20;
			}
			
				GUIUtility.RotateAroundPivot(90f, new Vector2(Screen.width/2,Screen.height/2));
			}
	        
			RahmenUndText.Instance.showGUI(LocalizationText.GetText("glaeser"), LocalizationText.GetText("weiter"));
			
			float offsetx = 60.0f;
			float offsety = 50.0f;
			bool rotated = false;
			// Only the first touch is checked, and it closes the panel in the frame where it
			// begins.
			if(Input.touches.Length != 0){
		 		if (Input.touches[0].phase == TouchPhase.Began)
				{
					startgui=false;
				}
			}
			
		}
		 w = Screen.width;
		 h = Screen.height;
		
		// guibool starts true and is ANDed with each glass's !renderer.enabled, so one visible
		// glass out of three makes it false.
		guibool = true;
		
		
		foreach(GameObject gla in glaeserlist){
			guibool = (guibool && !gla.renderer.enabled);
		}
		
		
	    // Both panels can be drawn in the same call if startgui is still true.
	    if (guibool)
		{
			float topoff = ((Screen.height/2) - (580));
			 GUI.Box(new Rect(0, 0, Screen.width, Screen.height),string.Empty);
			
			 w = Screen.width;
			 h = Screen.height;
			
			float rotOffset= 0.0f;
			if(Screen.height<Screen.width)
			{
			if(h <=800)
			{
				fontstyle.fontSize = 30;
				ratioForRessource = 0.65f;
			}
			if(h <=600)
			{
				fontstyle.fontSize = 30;
				ratioForRessource = 0.6f;
				rotOffset = -60;
			}
			if(h <=480)
			{
				fontstyle.fontSize = 30;
				ratioForRessource = 0.6f;
			}
			if(h <=320)
			{
				ratioForRessource = 0.4f;
				fontstyle.fontSize = 20;
			}
			
				GUIUtility.RotateAroundPivot(90f, new Vector2(Screen.width/2,Screen.height/2));
			}
	        
			RahmenUndText.Instance.showGUI(LocalizationText.GetText("limonade"), LocalizationText.GetText("nochmal"));
			
			float offsetx = 60.0f;
			float offsety = 50.0f;
			bool rotated = false;
			
			if(Input.touches.Length != 0){
			 	if (Input.touches[0].phase == TouchPhase.Began)
				{
					this.GetComponent<TouchtoAddForce>().resetGlaeser();
				}
			}
		}
		}
  	}
	IEnumerator waitAndSetBool() {
		yield return new WaitForSeconds(10);
		startgui = false;
	}
	
	/// <summary>
	/// Stops every coroutine on this component, including the pending intro timers, and then arms
	/// the intro panel again.
	/// </summary>
	public void resetCoroutine(){
		StopAllCoroutines();
		startgui = true;
	}
}
