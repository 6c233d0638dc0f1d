/*
 * Draws the instruction panel on the AR camera object, which other scripts reach through
 * arcamera.GetComponent<InstruktionsGUI>(). It draws only while startgui is true,
 * NoTrackingGUI.showInfo is false and ScreenshotGUI.drawShareDialogue is false, all read from this
 * same object. OnGUI starts no timer of its own, so the panel stays until a touch, cancelAllGUI,
 * or another scene GUI clears startgui.
 */
using UnityEngine;
using System.Collections;

public class InstruktionsGUI : MonoBehaviour {

	public Texture2D rahmen;
	public Texture2D start;
	public bool startgui;
	public Font myfont;
	

	void OnGUI()
	{
		if(!this.GetComponent<NoTrackingGUI>().showInfo)
		{
		if(startgui){
		
		if(!this.GetComponent<ScreenshotGUI>().drawShareDialogue)
		{
			float topoff = ((Screen.height/2) - (580));
		
	GUI.Box(new Rect(0, 0, Screen.width, Screen.height),string.Empty);
	
		int w = Screen.width;
		int h = Screen.height;
			
			GUIStyle fontstyle = new GUIStyle ();
			fontstyle.fontSize = 50;
			fontstyle.font =myfont;
			fontstyle.normal.textColor = Color.white;
			fontstyle.alignment = TextAnchor.MiddleCenter;
			
			Debug.Log("HÃšhe: "+h);
			float ratioForRessource = 1.0f;
			// These are cascading checks on the integer height. For h = 854, the 1280, 1024 and
			// 854 checks match, which gives fontSize 30 and ratio 0.65.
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
			float rotOffset= 0.0f;
			// Rotation here depends on the reported device orientation, not the screen aspect, and
			// only when the height is at most 1176.
			if(Screen.height<=1176)
			{
			if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft || Input.deviceOrientation == DeviceOrientation.LandscapeRight)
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
			}
			
			RahmenUndText.Instance.showGUI(LocalizationText.GetText("instruktion"), LocalizationText.GetText("weiter"));
			
			float offsetx = 60.0f;
			float offsety = 50.0f;
			bool rotated = false;
			// The undo check tests width instead of height. For a landscape 1920×1080 screen, the
			// +90° rotation above applies but this -90° does not.
			if(Screen.width<1176)
			{
			if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft || Input.deviceOrientation == DeviceOrientation.LandscapeRight)
			{
				if(h >320)
				{
					offsetx = 140.0f;
				}
				offsety = 140.0f;
				GUIUtility.RotateAroundPivot(-90f, new Vector2(Screen.width/2,Screen.height/2));
				rotated = true;
			}
			}
			
			// A touch that begins on the first finger closes the panel.
			if(Input.touches.Length != 0){
			 	if (Input.touches[0].phase == TouchPhase.Began)
				{
					startgui=false;
				}
			}
		}
		}}
  	}
	
	IEnumerator waitAndSetBool() {
		yield return new WaitForSeconds(7);
		startgui = false;
	}
	
	/// <summary>
	/// Stops any running coroutines and shows the panel again.
	/// </summary>
	public void resetCoroutine(){
		StopAllCoroutines();
		startgui = true;
	}
	
	/// <summary>
	/// Hides the panel and stops any running coroutines.
	/// </summary>
	public void cancelAllGUI(){
		startgui = false;
		StopAllCoroutines();
	}
}
