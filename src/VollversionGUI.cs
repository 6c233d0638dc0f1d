/*
 * Shows a full-version dialog over a darkened screen, with two localized texts and a button that
 * opens an external store page. It draws only while startgui is set and while both the
 * NoTrackingGUI info and the ScreenshotGUI share dialogue on the ARCamera are off. While shown, it
 * forces InstruktionsGUI's startgui to false on every pass. Start must find an object named
 * ARCamera carrying those components.
 */
using UnityEngine;

public class VollversionGUI : MonoBehaviour {

    public Texture2D rahmen;
    private GameObject arcamera;
    public Font myfont;
    public GUISkin noneskin;
    
    [HideInInspector]
    public bool startgui;


	void Start () {
        arcamera = GameObject.Find("ARCamera");
	}

    void OnGUI()
    {
        // Weiter zur Vollversion Dialog
        if (!arcamera.GetComponent<NoTrackingGUI>().showInfo && !arcamera.GetComponent<ScreenshotGUI>().drawShareDialogue && startgui)
        {
            arcamera.GetComponent<InstruktionsGUI>().startgui = false;
            
            float topoff = Screen.height / 2 - 580;

            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
            
            int screenWidth = Screen.width;
            int screenHeight = Screen.height;

            float scale = 1;

            // The smallest matching width threshold wins; for example, 600 wide gives scale 0.8.
            if (screenWidth <= 960)
            {
                scale = 0.9f;
            }

            if (screenWidth <= 640)
            {
                scale = 0.8f;
            }

            if (screenWidth <= 320)
            {
                scale = 0.6f;
            }

            GUIStyle myStyle = new GUIStyle();
            myStyle.fontSize = 50;
            myStyle.font = myfont;
            myStyle.normal.textColor = Color.white;
            myStyle.alignment = TextAnchor.MiddleCenter;

            float heightbox = 926f;
            float widthbox = 486f;
            float topbox = 120 + topoff;
            float topoffbox = 60;

            float lefthelpbox = 850;
            float extraboxtopoffset = 20;
            float rotOffset = 0;
            float boxheight = 0;

            // The matrix is turned only when the screen is shorter than 926 times scale and the
            // device reports a landscape orientation. It is turned back below under a separate
            // test against rahmen.height times scale, which also adds 120 to the first label's y.
            if (Screen.height < heightbox*scale)
            {
                if ((Input.deviceOrientation == DeviceOrientation.LandscapeLeft) || (Input.deviceOrientation == DeviceOrientation.LandscapeRight))
                {
                    rotOffset = -60;
                    topoff += 50;

                    GUIUtility.RotateAroundPivot(90, new Vector2(Screen.width / 2, Screen.height / 2));
                }
            }
            GUI.Box(new Rect((Screen.width - rahmen.width * scale) / 2 + 60 + rotOffset, 130 + topoff, 485 * scale+10, lefthelpbox*scale), string.Empty);
            GUI.DrawTexture(new Rect((Screen.width - rahmen.width * scale) / 2 + rotOffset, 110 + topoff, 605 * scale, heightbox * scale), rahmen, ScaleMode.ScaleAndCrop, true);
            
            float yAxisOffset = 0;
            if (Screen.height < rahmen.height * scale)
            {
                if ((Input.deviceOrientation == DeviceOrientation.LandscapeLeft) || (Input.deviceOrientation == DeviceOrientation.LandscapeRight))
                {
                    GUIUtility.RotateAroundPivot(-90, new Vector2(Screen.width / 2, Screen.height / 2));
                    yAxisOffset = 120;
                }
            }

            GUI.Label(new Rect((Screen.width - rahmen.width * scale) / 2 + 70, boxheight + 180 + topoff + yAxisOffset, (470 * scale), (lefthelpbox * scale) * 0.5f), LocalizationText.GetText("vollversion"), myStyle);


            // The lower label fills the bottom quarter of the help box, and the invisible button
            // below covers exactly the same rectangle.
            GUI.Label(new Rect((Screen.width - rahmen.width * scale) / 2 + 70, 130 + topoff + (lefthelpbox * scale) * 0.75f, (470 * scale), (lefthelpbox * scale) * 0.25f), LocalizationText.GetText("vollversionladen"), myStyle);

            // noneskin makes the button draw without visible chrome, so only the label beneath
            // shows.
            GUI.skin = noneskin;

            if (GUI.Button(new Rect((Screen.width - rahmen.width * scale) / 2 + 70, 130 + topoff + (lefthelpbox * scale) * 0.75f, (470 * scale), (lefthelpbox * scale) * 0.25f), string.Empty))
            {
                // Opens a fixed external URL in the system browser or store.
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fullversion&hl=de");
            }

            GUI.skin = null;
        }
    }

    // wird aufgerufen wenn der Marker verschwindet
    public void resetCoroutine()
    {
        // Stops every coroutine on this component and hides the dialog.
        StopAllCoroutines();
        startgui = false;
    }
	
}
