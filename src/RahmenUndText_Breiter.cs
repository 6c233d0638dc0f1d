/*
 * Draws a framed text panel with a smaller button label below it, sized from the screen
 * resolution, through one lazily created shared instance. The font and frame texture load from
 * Resources when Instance is first read. showGUI draws immediately, so it only takes effect when
 * called from an OnGUI method, and it must be called on every GUI pass to stay visible.
 */
using UnityEngine;

public sealed class RahmenUndText_Breiter 
{
	private static RahmenUndText_Breiter instance;
	
	private string gtext;
	private string btext;
	private bool guiBool=false;
	private Font myfont = Resources.Load("Melanie", typeof(Font)) as Font;
	private Texture2D rahmen = Resources.Load("Valrinex_interface_0004_Screen_breiter", typeof(Texture2D)) as Texture2D;
	
	private RahmenUndText_Breiter()
	{

	}
	public static RahmenUndText_Breiter Instance
	{
		get
		{
			if (instance == null)
			{
				// Created on first access, which is when the field initializers run; a resource
				// that is not found leaves its field null, and showGUI throws when it reaches that
				// field.
				instance = new RahmenUndText_Breiter();
			}
			return instance;
		}
	}
	
	public void showGUI(string text, string buttontext){
		gtext = text;
		btext = buttontext;
		guiBool = true;
		Debug.Log("Klasse RUT FONT"+myfont.ToString()+" ");

		if(guiBool){
			
			GUIStyle style = new GUIStyle();
			style.font = myfont;
			style.normal.textColor = Color.white;
			style.alignment = TextAnchor.MiddleCenter;
			
			// Font size is set only in portrait, at 7 percent of the resolution width rounded;
			// e.g. 1080 wide gives 75.6, so 76. In landscape the style keeps its default size.
			if(Screen.currentResolution.width<Screen.currentResolution.height){
				style.fontSize = (int) Mathf.Round(Screen.currentResolution.width*0.07f);
			}

			float height = Screen.height;
			float width = Screen.currentResolution.width;
			float heightScreen = Screen.currentResolution.height;
			float percentOfRahmen = 0.95f;
			Debug.Log(Screen.currentResolution.height);
			// Texture aspect ratio, height over width. Example: an 800x600 texture on a 1080-wide
			// resolution gives faktor 0.75, rahmenbreite about 1026 and rahmenhoehe about 770.
			float faktor = (float)rahmen.height/rahmen.width;
			float rahmenbreite = width*percentOfRahmen;
			float rahmenhoehe = width*percentOfRahmen*faktor;

			// The text area is inset a tenth of the frame width on each side and spans rows 1 to
			// 17 of 20; with rahmenbreite 1026 on a 1080 width, textX is 129.6 and textBreite
			// 820.8.
			float textX =(width/2)-(rahmenbreite/2)+rahmenbreite/10;
			float textBreite = rahmenbreite/10*8;
			float textY = (Screen.currentResolution.height/2)-(rahmenhoehe/1.65f)+(rahmenhoehe/20);
			float textHoehe = 16*(rahmenhoehe/20);

			// The button label takes the middle fifth of the frame width and rows 17 to 19 of 20;
			// the same example gives buttonX 437.4 and a width of 205.2.
			float buttonX =(width/2)-(rahmenbreite/2)+4*(rahmenbreite/10);
			float buttonBreite = rahmenbreite/10*2;
			float buttonY = (heightScreen/2)-(rahmenhoehe/1.65f)+17*(rahmenhoehe/20);
			float buttonHoehe = 2*(rahmenhoehe/20);

			// The frame is centred horizontally, and its top sits rahmenhoehe/1.65 above the
			// vertical centre, so it sits higher than a centred frame would.
			Rect rahmenrect = new Rect((width/2)-(rahmenbreite/2), (heightScreen/2)-(rahmenhoehe/1.65f), rahmenbreite, rahmenhoehe);
			GUI.DrawTexture(rahmenrect, rahmen, ScaleMode.ScaleToFit, true, 0);
			GUI.Label( new Rect(textX, textY, textBreite, textHoehe), gtext, style);
			GUI.Label( new Rect(buttonX, buttonY, buttonBreite, buttonHoehe), btext, style);
		}
	}
	
	public void hideGUI(){
		guiBool = false;
	}
}
