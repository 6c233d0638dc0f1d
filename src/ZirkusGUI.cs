/*
 * Draws a full-screen overlay with localized text while startgui is set and the NoTrackingGUI on
 * arcamera is not showing info. While the overlay shows, it clears startgui on arcamera's
 * InstruktionsGUI and starts a coroutine that clears startgui after ten seconds. A touch also ends
 * it, and resetCoroutine shows it again.
 */
using UnityEngine;
using System.Collections;

public class ZirkusGUI : MonoBehaviour {
	public Texture2D rahmen;
	public bool startgui;
	public Font myfont;
	public GameObject arcamera;

	void OnGUI() {
		if (!arcamera.GetComponent<NoTrackingGUI> ().showInfo) {
			GUIStyle style = new GUIStyle ();
			style.fontSize = 50;
			style.font = myfont;
			style.normal.textColor = Color.white;
			style.alignment = TextAnchor.MiddleCenter;
			float hoehe = Screen.height;
			float breite = Screen.width;
            float scale = 1.0f;

			// The checks run from largest to smallest height without else, so the last match wins:
			// height 500 gives fontSize 30 and scale 0.6, and height 1300 keeps 50 and 1.0.
			if (hoehe <= 1280) {
				style.fontSize = 50;
				scale = 0.8f;
			}
			if (hoehe <= 1024) {
                style.fontSize = 35;
                scale = 0.7f;
			}
			if (hoehe <= 854) {
                style.fontSize = 30;
                scale = 0.65f;
            }
			if (hoehe <= 800) {
                style.fontSize = 30;
                scale = 0.6f;
			}
			if (hoehe <= 480) {
                style.fontSize = 20;
                scale = 0.4f;
			}
			if (hoehe <= 320) {
				scale = 0.3f;
			}
			if (startgui) {
				arcamera.GetComponent<InstruktionsGUI>().startgui = false;
				StartCoroutine(waitAndSetBool());
                float topoff;
				// Make a background box
				topoff = (Screen.height / 2) - 580;

				GUI.Box(new Rect(0,0,Screen.width,Screen.height), string.Empty);

				float rotOffset = 0;
				// In landscape the sizes are set again, then all later GUI drawing is rotated 90
				// degrees around the screen centre; height 600 ends at fontSize 30, scale 0.6 and
				// rotOffset -60.
				if(Screen.height < Screen.width)
				{
				    if (hoehe <= 800) {
	                    style.fontSize = 30;
	                    scale = 0.65f;
	                }
	                if (hoehe <= 600) {
	                    style.fontSize = 30;
	                    scale = 0.6f;
	                    rotOffset = -60;
	                }
	                if (hoehe <= 480) {
	                    style.fontSize = 30;
	                    scale = 0.6f;
	                }
	                if (hoehe <= 320) {
	                    scale = 0.4f;
	                    style.fontSize = 20;
	                }
                    GUIUtility.RotateAroundPivot(90,new Vector2(Screen.width/2,Screen.height/2));
                }
				RahmenUndText.Instance.showGUI(LocalizationText.GetText("tricks"), LocalizationText.GetText("weiter"));
                float offsetx = 60;
                float offsety = 50;
                bool rotated = false;
				// Only the first touch, in its Began phase, hides the overlay.
				if (Input.touches.Length > 0 && Input.touches [0].phase == TouchPhase.Began)
				{
					startgui = false;
				}
			}

		}
	}

	IEnumerator waitAndSetBool()
	{
		yield return new WaitForSeconds(10);
        startgui = false;
	}

	public void resetCoroutine()
	{
		// Stopping pending timers keeps an older ten-second wait from hiding the re-shown overlay
		// early.
		StopAllCoroutines();
		startgui = true;
	}
}
