/*
 * Runs the trick scene for lilliobject. In Update, a touch whose ray hits an object named "Box"
 * plays a random trick animation. In OnGUI, while the camera's NoTrackingGUI.showInfo is false,
 * the script always clears InstruktionsGUI.startgui. It also shows an intro panel while startgui
 * is true, closed by a touch or a 10-second timer. While lilliobject is rendered and
 * ScreenshotGUI.hideGUI is false, it draws three trick buttons that play a sound and a specific
 * animation. resetCoroutine arms the intro again, and resetTricks clears the trick flags; both
 * stop every running coroutine.
 */
using UnityEngine;
using System.Collections;

public class GuiManegescript : MonoBehaviour {
	
	public GameObject lilliobject;
	public GameObject lillicube;
	public Texture2D button1;
	public Texture2D button2;
	public Texture2D button3;
	public Texture2D rahmen;
	public AudioClip tricksound;
	public bool startgui;
	public Font myfont;
	private int height;
	private int width;
	private Rect but1pos;
	private Rect but2pos;
	private Rect but3pos;
	/// <summary>
	/// Set when the matching trick plays, and cleared by resetTricks.
	/// </summary>
	private bool trick1played=false;
	private bool trick2played=false;
	private bool trick3played=false;
	private bool clickenabled;
	private bool firstframe = true;
	
	public GameObject arcamera;
	public GUIStyle style1;
	public GUIStyle style2;
	public GUIStyle style3;
	private Vector3 vec;
	
	void Start () {
		
	}
	
	
	void Update () {
		// Every touch that begins this frame is raycast, so two fingers landing together can start
		// two tricks.
		foreach(Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began)
				{
    			// Camera.main needs a camera tagged MainCamera.
    			Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				// Only colliders can be hit, so content whose colliders are disabled by a tracking
				// handler cannot be touched.
				if (Physics.Raycast(ray, out hit)) 
				{ 
				 	GameObject ga =  hit.transform.gameObject;
			   		Debug.Log("Clicked gameobject: "+ga.name);
					if(ga.name.Equals("Box"))
					{
						// The int overload of Random.Range excludes its upper bound, so nr is 1, 2
						// or 3, and each value has a case.
						int nr = Random.Range(1, 4);
						
			
						switch(nr)
						{
							case 1: trick1played =true;
								break;
							case 2: trick2played =true;
								break;
							case 3: trick3played = true;
								break;
						}
						
						// playAnimation runs up to its first yield right away, so the crossfade
						// starts in this frame.
						StartCoroutine(playAnimation(nr));
						
						
					}
					
				}
        }}
	}
	
	
	
	
	void OnGUI()
	{
		
		if(!arcamera.GetComponent<NoTrackingGUI>().showInfo){
		// Because this is cleared on every call, the instruction panel cannot show while this
		// component is enabled.
		arcamera.GetComponent<InstruktionsGUI>().startgui=false;
		float topoff = ((Screen.height/2) - (580));
		
		
		GUIStyle fontstyle = new GUIStyle ();
		fontstyle.fontSize = 50;
		fontstyle.font =myfont;
		fontstyle.normal.textColor = Color.white;
		fontstyle.alignment = TextAnchor.MiddleCenter;
		
		
		float h = Screen.height;
		float w = Screen.width;
		float ratioForRessource = 1.0f;
		// For example, with h = 1024 the 1280 and 1024 checks match, which gives fontSize 35 and
		// ratio 0.7. The button block below recomputes both values.
		if(h<=1280)
		{
			fontstyle.fontSize = 45;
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
			firstframe = true;
				// OnGUI can run several times per frame, so a fresh 10-second timer starts on
				// every call while startgui is true.
				StartCoroutine(waitAndSetBool());
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height),string.Empty);
			
		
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
	     RahmenUndText.Instance.showGUI(LocalizationText.GetText("kunststuecke"), LocalizationText.GetText("weiter"));
			float offsetx = 60.0f;
			float offsety = 50.0f;
			
			bool rotated = false;
			// The same landscape test applies -90° about the same pivot, which undoes the +90°
			// above, so the buttons below are drawn unrotated.
			if(Screen.height<Screen.width)
			{
				if(h >320)
				{
					offsetx = 140.0f;
				}
				offsety = 140.0f;
				if(Screen.height>=800)
				{
					offsety = 250.0f;
				}
				GUIUtility.RotateAroundPivot(-90f, new Vector2(Screen.width/2,Screen.height/2));
				rotated = true;
			}
			
		
			
			if(Input.touches.Length != 0){
			 	if (Input.touches[0].phase == TouchPhase.Began)
				{
					startgui=false;
					// Marks the current GUI event as used, so controls drawn later in this call
					// treat it as consumed.
					Event.current.Use(); 
				}
			}
		}
		
		// The object tagged MainCamera must carry a ScreenshotGUI, and it is looked up on every
		// call.
		GameObject cameraobject=GameObject.FindGameObjectWithTag("MainCamera");
		if(lilliobject.renderer.enabled && !cameraobject.GetComponent<ScreenshotGUI>().hideGUI)
		{
			// These thresholds overwrite the earlier values. For h = 720, the 1280, 1024, 854 and
			// 800 checks match, which gives ratio 0.7 and fontSize 30.
			if(h<=1280)
			{
				ratioForRessource = 1.0f;
				fontstyle.fontSize = 45;
			}
			if(h<=1024)
			{
				fontstyle.fontSize = 35;
				ratioForRessource = 0.9f;
			}
			if(h<=854)
			{
				fontstyle.fontSize = 30;
				ratioForRessource = 0.8f;
			}
			if(h<=800)
			{
				fontstyle.fontSize = 30;
				ratioForRessource = 0.7f;
			}
			if(h<=480)
			{
				fontstyle.fontSize = 20;
				ratioForRessource = 0.6f;
			}
			if(h<=320)
			{
				ratioForRessource = 0.5f;
			}
			
			Debug.Log("Screenratio for Manege Buttons "+ratioForRessource);
		// Each button is its texture size scaled by ratio × 2 and floored. A 200-pixel texture at
		// ratio 0.7 becomes 280. All three buttons share button1's height.
		float button1Width = Mathf.Floor(button1.width*ratioForRessource*2);
		float button2Width = Mathf.Floor(button2.width*ratioForRessource*2);
		float button3Width = Mathf.Floor(button3.width*ratioForRessource*2);
		float buttonheight = Mathf.Floor(button1.height*ratioForRessource*2);
		
		float gapBetweenButtons = 0;
		
		// The row's top sits 2.5 button heights above the bottom. For h = 720 and height 140, the
		// top is 370, which leaves 210 pixels below the row.
		float topButtons = (h-buttonheight*2.5f);
		float wholeSetLength = button1Width+button2Width+button3Width+gapBetweenButtons*2+20;
		// The +20 in the set length and the +10 here cancel, so the row is centred. For w = 1280
		// and three 280-pixel buttons, the set is 860 and the left edge is 220, which leaves 220
		// pixels on the right.
		float lateralgap = Mathf.Floor((w-wholeSetLength)/2.0f)+10.0f;
		
		but1pos = new Rect(lateralgap, topButtons, button1Width, buttonheight);
		but2pos = new Rect(lateralgap+button1Width+gapBetweenButtons, topButtons, button2Width, buttonheight);
		but3pos = new Rect(lateralgap+button1Width+button2Width+gapBetweenButtons*2, topButtons, button3Width, buttonheight);
		
		// The buttons map in reverse order: the first plays trick 3, the second trick 2 and the
		// third trick 1.
		if (GUI.Button(but1pos, LocalizationText.GetText("fliegen"),style1))
			{
				audio.PlayOneShot(tricksound);
				StartCoroutine(playAnimation(3));
			}
			
			if (GUI.Button(but2pos, LocalizationText.GetText("schwan"),style2))
			{
				audio.PlayOneShot(tricksound);
				StartCoroutine(playAnimation(2));
			}
			
			if (GUI.Button(but3pos, LocalizationText.GetText("hinhocken"),style3))
			{
				audio.PlayOneShot(tricksound);
				StartCoroutine(playAnimation(1));
			}
	
		}}
	
	}
	
	
	
	
	IEnumerator waitandenable() {
		yield return new WaitForSeconds(1);
		clickenabled = true;
	}
	
	/// <summary>
	/// Crossfades lilliobject's legacy Animation to "trick1", "trick2" or "trick3" over 0.3
	/// seconds. Any other nr only logs. The final 0.5-second wait only delays the end of the
	/// coroutine.
	/// </summary>
	IEnumerator playAnimation(int nr) {
		Debug.Log("Playing animation nr"+nr);	
		switch(nr)
				{
					case 1: trick1played=true;
					lilliobject.animation.CrossFade("trick1",0.3f);
					break;
					
					case 2: trick2played=true;
					lilliobject.animation.CrossFade("trick2",0.3f);
					break;
					
					case 3: trick3played=true;
					lilliobject.animation.CrossFade("trick3",0.3f);
					break;
				}
				
			yield return new WaitForSeconds(0.5f);
	}
	
	
	IEnumerator waitAndSetBool() {
		yield return new WaitForSeconds(10);
		startgui = false;
	}
	
	public void resetCoroutine(){
		StopAllCoroutines();
		startgui = true;
	}
	
	/// <summary>
	/// Also stops every coroutine, including pending intro timers, but leaves startgui as it is.
	/// </summary>
	public void resetTricks()
	{
		trick1played=false;
		trick2played=false;
		trick3played=false;
		clickenabled=false;
		StopAllCoroutines();
	}
}
