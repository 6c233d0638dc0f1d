/*
 * RahmenUndText is a lazily created single instance that draws a framed message panel with IMGUI.
 * Callers invoke showGUI from their own OnGUI with a localized message and button caption. showGUI
 * loads nothing per call; the font and frame texture are loaded from Resources once, when the
 * instance is created. The frame and the two labels are laid out from Screen.currentResolution.
 */
using UnityEngine;

public sealed class RahmenUndText {
		private static RahmenUndText instance;
		private string gtext;
		private string btext;
	private bool guiBool;
	/// <summary>
	/// If either asset is missing, Resources.Load gives null. showGUI then throws at
	/// myfont.ToString() or rahmen.width.
	/// </summary>
	private Font myfont = Resources.Load("Melanie", typeof(Font)) as Font;
	private Texture2D rahmen = Resources.Load("Valrinex_interface_0004_Screen", typeof(Texture2D)) as Texture2D;
  	private RahmenUndText(){ }

  	public static RahmenUndText Instance
  	{
     	get 
      	{
         	// The instance is created on first access, and later accesses return the same object.
         	if (instance == null)
         	{
           	instance = new RahmenUndText();
         	}
         	return instance;
      	}
  	}
	
	/// <summary>
	/// Uses GUI.DrawTexture and GUI.Label, so this must be called from inside an OnGUI method.
	/// </summary>
	public void showGUI(string text, string buttontext)
	{
		gtext = text;
		btext = buttontext;
		guiBool = true;
		Debug.Log("Klasse RUT FONT"+myfont.ToString()+" ");
		
		if(guiBool)
		{
	
			
			GUIStyle fontstyle = new GUIStyle ();
		fontstyle.font =myfont;
		fontstyle.normal.textColor = Color.white;
		fontstyle.alignment = TextAnchor.MiddleCenter;
	
		// The font size is set only in portrait. For a width of 1080 it is round(75.6) = 76. In
		// landscape it stays at the GUIStyle default of 0.
		if(Screen.currentResolution.width <  Screen.currentResolution.height)
		{
			fontstyle.fontSize = (int) Mathf.Round( Screen.currentResolution.width*0.07f);
		}
		
		
		
		
		
		float h = Screen.height;
		float w = Screen.currentResolution.width;
		float h2 = Screen.currentResolution.height;
		
		float percentOfRahmen = 0.95f;
		
		
		Debug.Log(Screen.currentResolution.height);
		
		
		float rahmenRatio = (float)rahmen.width/rahmen.height;
		
		
		// The frame's height is 95% of the resolution width, and its width follows the texture's
		// aspect. For w = 1080 and an 800×1000 texture, the height is 1026 and the width is 820.8.
		float widthRahmen = w*percentOfRahmen*rahmenRatio;
		float heightRahmen = w*percentOfRahmen;

		// The message fills the middle 80% of the frame width and rows 1 to 17 of twenty equal
		// rows. The caption fills 20% of the width, starting at 40%, in rows 17 to 19.
		float xtextpos = (w/2)-(widthRahmen/2)+widthRahmen/10.0f;
		float xwidthtext = widthRahmen/10.0f*8.0f;
		float ytextpos = (Screen.currentResolution.height/2)-(heightRahmen/1.65f)+(heightRahmen/20);
		float yheighttext = (16*(heightRahmen/20));
		
		
		float xbuttonpos = (w/2)-(widthRahmen/2)+(widthRahmen/10.0f*4.0f);
		float xbuttonwidth = (widthRahmen/10.0f*2.0f);
		float ybuttonpos = (h2/2)-(heightRahmen/1.65f)+(heightRahmen/20.0f)*17.0f;
		float ybuttonheight = (heightRahmen/20.0f*2.0f);
		
		// Dividing by 1.65 instead of 2 raises the frame above centre. For h2 = 1920 and height
		// 1026, the top is 960 − 621.8 = 338.2.
		Rect rahmenborder=new Rect(w/2-widthRahmen/2, h2/2-heightRahmen/1.65f , widthRahmen, heightRahmen);
		
		GUI.DrawTexture(rahmenborder, rahmen, ScaleMode.ScaleToFit, true, 0);
			
		GUI.Label(new Rect(xtextpos , ytextpos ,xwidthtext, yheighttext), gtext,fontstyle);
		
		// The caption is a Label, not a Button, so clicks on it do nothing here. Callers close the
		// panel through their own touch checks.
		GUI.Label(new Rect(xbuttonpos , ybuttonpos ,xbuttonwidth, ybuttonheight), btext ,fontstyle);
			
		
		}
		
		
		
		
		
	}

	public void hideGUI()
	{
		guiBool = false;
	}
}
