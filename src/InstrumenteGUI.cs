/*
 * Draws the intro panel for the instrument scene while the camera's NoTrackingGUI.showInfo is
 * false. The tracking handler sets startgui on find and calls resetCoroutine on loss. The panel
 * closes on a touch or when a 10-second timer clears startgui.
 */
using UnityEngine;
using System.Collections;

public class InstrumenteGUI : MonoBehaviour {

	public Texture2D rahmen;
	
	public bool startgui;
	public Font myfont;
	public GameObject arcamera;
	
	void OnGUI()
	{
		if(!arcamera.GetComponent<NoTrackingGUI>().showInfo){
		// This is cleared on every call, so the instruction panel stays hidden while this
		// component is enabled.
		arcamera.GetComponent<InstruktionsGUI>().startgui=false;
		GUIStyle fontstyle = new GUIStyle ();
			fontstyle.fontSize = 50;
			fontstyle.font =myfont;
			fontstyle.normal.textColor = Color.white;
			fontstyle.alignment = TextAnchor.MiddleCenter;
			
			
			float h = Screen.height;
			float w = Screen.width;
			float ratioForRessource = 1.0f;
			// These checks are not else-if, so the smallest matching threshold wins. For h = 480,
			// every check down to 480 matches, which gives fontSize 20 and ratio 0.4.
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
				// OnGUI can run several times per frame, so a timer starts on every call while the
				// panel is up. The first one to finish clears startgui.
				StartCoroutine(waitAndSetBool());
		float topoff = ((Screen.height/2) - (580));
		
	GUI.Box(new Rect(0, 0, Screen.width, Screen.height),string.Empty);
	                                        
		float rotOffset= 0.0f;
			// Landscape screens rotate the GUI 90° about the centre for the rest of this call.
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
	        
	         RahmenUndText.Instance.showGUI(LocalizationText.GetText("versteckte_geraeusche"), LocalizationText.GetText("weiter"));
			float offsetx = 60.0f;
			float offsety = 50.0f;
			bool rotated = false;
			// A touch that begins on the first finger closes the panel.
			if(Input.touches.Length != 0){
			 	if (Input.touches[0].phase == TouchPhase.Began)
				{
					startgui=false;
				}
			}
		}}
		}
	
		IEnumerator waitAndSetBool() {
		yield return new WaitForSeconds(10);
		startgui = false;
	}
	
	/// <summary>
	/// Stops the pending timers and arms the panel for the next find.
	/// </summary>
	public void resetCoroutine(){
		StopAllCoroutines();
		startgui = true;
	}
}
