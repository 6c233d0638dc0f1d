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
		// Nothing is drawn while NoTrackingGUI.showInfo is true.
		if(!arcamera.GetComponent<NoTrackingGUI>().showInfo){
		GUIStyle textStyleSmall = new GUIStyle ();
			textStyleSmall.fontSize = 50;
		textStyleSmall.font = myfont;
		textStyleSmall.normal.textColor = Color.white;
		textStyleSmall.alignment = TextAnchor.MiddleCenter;
		
		// Displays current Choices
		float bildschirohoehenProzente = Screen.height;
		float bildschirmbreitenProzente = Screen.width;
		
		
		float f = 1;
		
		// These checks run in sequence, so the smallest matching height wins. A height of 800 ends
		// with fontSize 30 and f 0.6.
		if( bildschirohoehenProzente <= 1280)
		{
			textStyleSmall.fontSize = 50;
			f=0.8f;
		} 
		if( bildschirohoehenProzente <= 1024)
		{
			textStyleSmall.fontSize = 35;
			f=0.7f;
		} 
		if( bildschirohoehenProzente <= 854)
		{
			textStyleSmall.fontSize = 30;
			f=0.65f;
		} 
		if( bildschirohoehenProzente <= 800)
		{
			textStyleSmall.fontSize = 30;
			f=0.6f;
		} 
		if( bildschirohoehenProzente <= 480)
		{
			textStyleSmall.fontSize = 20;
			f=0.4f;
		} 
		if( bildschirohoehenProzente <= 320)
		{
			f=0.3f;
		} 
		
		
		
		
		// Each OnGUI pass while startgui is true starts another 10-second timer, and the first
		// timer to finish clears the prompt.
		if (startgui) {
			
			arcamera.GetComponent<InstruktionsGUI>().startgui=false;
			StartCoroutine(waitAndSetBool());
			float mWnd = Screen.height/2-580;
			
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty);
			
			float rotationPivot = 0;
			
			if(Screen.height < Screen.width)
			{
				if( bildschirohoehenProzente <= 800)
				{
					textStyleSmall.fontSize = 30;
					f=0.65f;
				} 
				if( bildschirohoehenProzente <= 600)
				{
					textStyleSmall.fontSize = 30;
					f=0.6f;
					rotationPivot=-60;
				} 
				if( bildschirohoehenProzente <= 480)
				{
					textStyleSmall.fontSize = 30;
					f=0.6f;
				} 
				if( bildschirohoehenProzente <= 320)
				{
					f=0.4f;
					textStyleSmall.fontSize = 20;
				} 
				
				// RahmenUndText draws inside this 90-degree rotation in landscape. The rotation at
				// the -90 call undoes it, so later GUI is drawn upright.
				GUIUtility.RotateAroundPivot (90, new Vector2 (Screen.width/2, Screen.height/2));
			}

			RahmenUndText.Instance.showGUI(LocalizationText.GetText("foto_valrinex"), "");
			
			float gw = 60;
			float xPosition2 = 50;
			bool rotate = false;
			
			if(Screen.height < Screen.width)
			{
				if( bildschirohoehenProzente > 320)
					gw = 140;
				xPosition2 = 140;
				if(Screen.height >= 800)
					xPosition2 = 250;
				
				
				GUIUtility.RotateAroundPivot (-90, new Vector2 (Screen.width/2, Screen.height/2));
				rotate = true;
			}
			
			
			//-------------------------------------------------------------
			
			
			
			
			if (Input.touches.Length != 0) {
				// The first finger touching anywhere closes the prompt.
				if(Input.touches[0].phase == TouchPhase.Began) {
					startgui = false;
				}
				
			}
		}
	  }
	}
	
	IEnumerator waitAndSetBool(){
		// The prompt closes after 10 seconds even without a touch.
		yield return new WaitForSeconds (10);
		startgui = false;
	}
	
	/// <summary>
	/// Pending timers are cancelled before startgui is set again. Otherwise an old timer could
	/// close the new prompt early.
	/// </summary>
	public void resetCoroutine() {
		StopAllCoroutines ();
		startgui = true;
	}
}
