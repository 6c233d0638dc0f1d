/*
 * Chooses on each OnGUI pass which balloon-game panel to draw, and skips everything while the
 * camera's NoTrackingGUI shows its info. The intro runs while startgui is true. The winning panel
 * needs both isactive and every target's renderer disabled. BallonTrackableEventHandler calls
 * activate and sets startgui when the marker is found. On loss it calls deactivate and
 * resetCoroutine, which arms startgui again for the next detection.
 */
using UnityEngine;
using System.Collections;
public class BallonGUI : MonoBehaviour {
	/* This script shows the correct GUI for this Activity depending on the phone screen sizes and the phone orientaion.
	 * 
	 * There are two GUIs:
	 * 
	 * 
	 * -Intro GUI: First GUI that is shown to the players until they tap the screen or ten seconds have passed.
	 * 
	 * -Winning GUI: GUI thats is shown after all balloons are hidden. Tapping the screen resets the balloons.
	 */

	public GameObject[] targetlist;
	
	public Texture2D rahmen;
	public Font myfont;
	public bool startgui;
	/// <summary>
	/// Changed only through activate and deactivate, and it keeps the winning panel off while the
	/// marker is lost.
	/// </summary>
	private bool isactive;
	private int height,width;
	public GameObject arcamera;
	
	void OnGUI(){
		
		/*Get width and height of the display. The next steps divide the display size into different ranges to determine the right
		style and textsize for the GUI elements.*/
		
		if(!arcamera.GetComponent<NoTrackingGUI>().showInfo){
			GUIStyle style2 = new GUIStyle();
			
			style2.fontSize=50;
			style2.font = myfont;
			style2.normal.textColor = Color.white;
			style2.alignment = TextAnchor.MiddleCenter;
			
			float height = Screen.height;
			float width = Screen.width;
			float scale = 1f;
			
			// These checks have no else, so the last and smallest matching threshold sets the
			// values. For example, a height of 480 passes 1280, 1024, 854, 800 and 480 and ends at
			// font 20, scale 0.4. A height of 1500 keeps font 50, scale 1.
			if(height<=1280){
				style2.fontSize=50;
				scale =0.8f;
			}
			if(height<=1024){
				style2.fontSize=35;
				scale =0.7f;
			}
			
			if(height<=854){
				style2.fontSize=30;
				scale=0.65f;
			}
			if(height<=800){
				style2.fontSize=30;
				scale=0.6f;
			}
			if(height<=480){
				style2.fontSize=20;
				scale=0.4f;
			}
			if(height<=320){
				scale=0.3f;
			}
			
			/*=====================================================================
		=================== **GUI für die Intro-Szene** ==========================
		=======================================================================*/
			if(startgui){
				arcamera.GetComponent<InstruktionsGUI>().startgui=false;
				// OnGUI is called several times per frame, so each pass while startgui is true
				// starts another ten-second timer. The earliest one to finish clears startgui.
				StartCoroutine(waitAndSetBool());
				float topoff = (Screen.height/2)-580;
				GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty);
				width = Screen.width;
				height =  Screen.height;
				
				float rotOffset = 0;
				// In landscape the height thresholds are applied again with their own values; a
				// height of 600 gives font 30, scale 0.6. The GUI matrix is then turned 90 degrees
				// around the centre for showGUI and turned back by -90 after it.
				if(Screen.height<Screen.width)
				{
					if(height<=800){
						style2.fontSize=30;
						scale=0.65f;
						
					}
					if(height<=600){
						style2.fontSize=30;
						scale=0.6f;
						rotOffset=-60;
						
					}
					
					if(height<=480){
						style2.fontSize=30;
						scale=0.6f;
						
					}
					if(height<=320){
						scale=0.4f;
						style2.fontSize=20;
						
					}
					GUIUtility.RotateAroundPivot (90, new Vector2((Screen.width/2),(Screen.height/2)));
				}
				RahmenUndText.Instance.showGUI(LocalizationText.GetText("luftballons"), LocalizationText.GetText("weiter"));
				
				float offsetx = 60f;
				float offsety = 50f;
				bool rotated = false;
				if(Screen.height<Screen.width)
				{
					if(height>320)
					{
						offsetx = 140f;
					}
					offsety = 140f;
					if(Screen.height>=800)
					{
						offsety=250f;
					}
					GUIUtility.RotateAroundPivot (-90, new Vector2((Screen.width/2),(Screen.height/2)));
					rotated=true;
					
				}
				if (Input.touches.Length != 0){
					
					
					if(Input.touches[0].phase==TouchPhase.Began){
						startgui=false;
						
					}
				}
				
			}
			
			
			/*=====================================================================
		=================== **GUI wenn alle Ballons weg sind** =================
		=======================================================================*/
			bool notVisible = true;
			// notVisible is the AND of each target's own renderer being off, so child renderers
			// are not checked. An empty targetlist counts as all hidden.
			foreach(GameObject target in targetlist){
				notVisible = notVisible && !target.renderer.enabled;
			}
			if(notVisible&&isactive){
				
				
				float topoff = (Screen.height/2)-580;
				GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty);
				width = Screen.width;
				height =  Screen.height;
				
				float rotOffset = 0;
				if(Screen.height<Screen.width)
				{
					if(height<=800){
						style2.fontSize=30;
						scale=0.65f;
						
					}
					if(height<=600){
						style2.fontSize=30;
						scale=0.6f;
						rotOffset=-60;
						
					}
					
					if(height<=480){
						style2.fontSize=30;
						scale=0.6f;
						
					}
					if(height<=320){
						scale=0.4f;
						style2.fontSize=20;
						
					}
					GUIUtility.RotateAroundPivot (90, new Vector2((Screen.width/2),(Screen.height/2)));
				}
				RahmenUndText.Instance.showGUI(LocalizationText.GetText("klasse_ballons"), LocalizationText.GetText("nochmal"));
				
				float offsetx = 60f;
				float offsety = 50f;
				bool rotated = false;
				if(Screen.height<Screen.width)
				{
					if(height>320)
					{
						offsetx = 140f;
					}
					offsety = 140f;
					if(Screen.height>=800)
					{
						offsety=250f;
					}
					GUIUtility.RotateAroundPivot (-90, new Vector2((Screen.width/2),(Screen.height/2)));
					rotated=true;
					
				}
				if (Input.touches.Length != 0){
					
					
					if(Input.touches[0].phase==TouchPhase.Began){
						resetScene();
						
					}
				}
			}
		}
	}
	
	
	public void activate(){
		isactive=true;
	}
	
	public void deactivate(){
		isactive=false;
	}
	
	private IEnumerator waitAndSetBool()
	{
		yield return new WaitForSeconds(10);
		startgui=false;
	}
	
	/// <summary>
	/// Brings every target back: its own renderer, its child renderers except particle renderers,
	/// which stay off, its collider and all child colliders. Each target needs a Renderer and a
	/// Collider, because both are used without a check.
	/// </summary>
	private void resetScene(){
		foreach(GameObject obj in targetlist){
			
			obj.renderer.enabled=true;
			Renderer[] rendererComponents = obj.GetComponentsInChildren<Renderer>();
			
			foreach (Renderer component in rendererComponents)
			{
				if(component.GetType()!=typeof(ParticleSystemRenderer))
				{
					component.enabled=true;
				}
				
			}
			obj.collider.enabled=true;
			
			
			
			Collider[] collidercomponents = obj.GetComponentsInChildren<Collider>();
			foreach (Collider collider in collidercomponents)
			{
				collider.enabled=true;
			}
		}
		
		
		
	}
	
	
	public void resetCoroutine()
	{
		StopAllCoroutines();
		// Leaves startgui true, so the intro panel is ready again when this component next draws.
		startgui=true;
	}
}
