using UnityEngine;

public class LiteGUI : MonoBehaviour
{
	
	public Texture2D rahmen;
	public Font myfont;
	// Use this for initialization
	void Start () {
	 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI () {		
		
		// Shifts the layout so y 580 lands at the screen centre. Example: height 1920 gives topoff
		// 380 and a frame top at 490; screens under 1160 tall get a negative offset.
		float topoff = Screen.height/2-580;
		GUI.Box(new Rect(0,0,Screen.width,Screen.height), string.Empty);
		
		int width = Screen.width;
		int height = Screen.height;
		float faktor = 1.0f;
		
		// The width checks cascade and the smallest match wins, e.g. width 600 gives faktor 0.8.
		if(width <= 960){
			faktor = 0.9f;
		}
		if(width <= 640){
			faktor = 0.8f;
		}
		if(width <= 320){
			faktor = 0.6f;
		}
		GUI.Box(new Rect((Screen.width - rahmen.width * faktor)/2 + 50, 130+topoff, 485 * faktor + 10, 850 * faktor), string.Empty);
		
		GUI.DrawTexture(new Rect((Screen.width - rahmen.width * faktor)/2, 110+topoff,588 * faktor, 926 * faktor), rahmen, ScaleMode.ScaleAndCrop, true, 0);
		
		GUIStyle style = new GUIStyle();
		style.fontSize = 50;
		style.font = myfont;
		style.normal.textColor = Color.white;
		style.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect((Screen.width - rahmen.width * faktor)/2 + 70f , 130 + topoff, 470f * faktor, 850 * faktor * 0.5f), "Diese Seite gibt es \n leider nur in der \n Vollversion. \n Moechtest du sie herunterladen? \n",style);
		GUI.Label(new Rect((Screen.width - rahmen.width * faktor)/2 + 70f , 130 + topoff + 850 * faktor * 0.75f, 470f * faktor, 850 * faktor * 0.25f), "Vollversion jetzt Laden", style);
				
		// There is no hit test. Any touch that begins anywhere, in any pass while this component
		// is active, opens the page.
		if(Input.touches.Length != 0)
		{
			if( Input.touches[0].phase == TouchPhase.Began)
			{
				Application.OpenURL("http://www.fullversion.example");
			}
		}
	}
}
