/*
 * Draws two full-screen panels for the star game while the NoTrackingGUI on arcamera isn't showing
 * info: a result panel when SpawnStars reports a finished round, and an intro panel while startgui
 * is true. Both scale fonts by screen height, rotate the GUI by 90 degrees in landscape, and hand
 * their text to RahmenUndText. A touch on the result panel restarts the round; the intro panel
 * closes on a touch or after ten seconds.
 */
using UnityEngine;
using System.Collections;

public class SternGUI : MonoBehaviour {
	
	public GameObject spawner;
	public Texture2D rahmen ;
	public bool startgui = false;
	public Font myfont;
	private int height;
	private int width;
	public GameObject arcamera;
	
	
	void OnGUI(){
		
		if(!arcamera.GetComponent<NoTrackingGUI>().showInfo){
		
			SpawnStars spawn = spawner.GetComponent<SpawnStars>();
			GUIStyle style = new GUIStyle();
			style.fontSize = 50;
			style.font = myfont;
			style.normal.textColor = Color.white;
			style.alignment = TextAnchor.MiddleCenter;
			
			
			//calcutlate the size of the images
			float h = Screen.height ;
			float w = Screen.width ;
			float size = 1 ; 
			
			// The tests run from largest to smallest height without else, so the last match wins;
			// at a height of 800 size ends at 0.6 and the font at 30.
			if(h <= 1280){
				style.fontSize = 50;
				size = 0.8f ;
				
			}
			
			if( h <= 1024){
				style.fontSize = 35;
				size = 0.7f;
				
			}
			if( h <= 854){
				style.fontSize = 30;
				size = 0.65f;
				
			}
			if( h <= 800){
				style.fontSize = 30;
				size = 0.6f;
				
			}
			if( h <= 480){
				style.fontSize = 20;
				// Smartphone Aufloesung !
				
				size = 0.4f ;
			}
			
			if(h <= 320){// iPhone 4 retina
				size = 0.3f ;
			}
			
			
			
			// While the round is finished, spawning is paused through guiIsShown; the else branch
			// calls guiIsHidden once it no longer is.
			if(spawn.getfinished()){
				
				
				
				
				//activate Methode for pause the animation
				spawn.guiIsShown();
				
				//calc the position of the image
				float topoff = (Screen.height/2) - 580 ;
				
				
				//draw background
				GUI.Box(new Rect(0,0,Screen.width,Screen.height), "");	
				
				
				
				w = Screen.width ;
				h = Screen.height ; 
				float rotOffset = 0 ;
				
				// In landscape the sizes are recomputed and the GUI is turned 90 degrees about the
				// screen centre for the rest of this OnGUI pass.
				if(Screen.height<Screen.width){
					
					if( h <= 800){
						style.fontSize = 30;
						size = 0.65f;
						
					}
					if( h <= 600){
						style.fontSize = 30;
						size = 0.6f;
						rotOffset = -60 ;
						
					}
					if( h <= 480){
						style.fontSize = 30;
						size = 0.6f;
					}
					
					if(h <= 320){// iPhone 4 retina
						size = 0.4f ;
						style.fontSize = 20;
					}
					
					GUIUtility.RotateAroundPivot(90, new Vector2(Screen.width /2 , Screen.height / 2)) ;
				}
				
				RahmenUndText.Instance.showGUI(LocalizationText.GetText("klasse_nochmal"),LocalizationText.GetText("nochmal"));
				
				float offsetx = 60 ;
				float offsety = 50 ; 
				
				
				
				bool rotated = false ;
				
				// Clearing stars and counters makes getfinished false on the next Update, so the
				// panel disappears and stars respawn after guiIsHidden runs.
				if(Input.touches.Length != 0 && Input.touches[0].phase == TouchPhase.Began){
					spawn.destroyAllStars();
					spawn.resetEinhorn();
					spawn.resetcollected();
				}
				
			}else{
				spawn.guiIsHidden();
			}
			
			
			
			if(startgui){
				arcamera.GetComponent<InstruktionsGUI>().startgui = false ;
				
				// A new ten-second timer starts on each OnGUI pass while the panel is open;
				// whichever finishes first closes it.
				StartCoroutine(waitAndSetBool());
				
				//calc the position of the image
				float topoff = (Screen.height/2) - 580  ;
				
				
				
				
				GUI.Box(new Rect(0,0,Screen.width,Screen.height), "");	
				
				
				w = Screen.width ;
				h = Screen.height ; 
				float rotOffset = 0 ;
				
				if(Screen.height<Screen.width){
					
					if( h <= 800){
						style.fontSize = 30;
						size = 0.65f;
						
					}
					if( h <= 600){
						style.fontSize = 30;
						size = 0.6f;
						rotOffset = -60 ;
						
					}
					if( h <= 480){
						style.fontSize = 30;
						size = 0.6f;
						
					}
					
					if(h <= 320){// iPhone 4 retina
						size = 0.4f ;
						style.fontSize = 20;
					}
					
					GUIUtility.RotateAroundPivot(90, new Vector2(Screen.width /2 , Screen.height / 2)) ;
				}
				
				RahmenUndText.Instance.showGUI(LocalizationText.GetText("sterne"),LocalizationText.GetText("weiter"));
				
				
				float offsetx = 60 ;
				float offsety = 50 ; 
				
				
				
				bool rotated = false ;
				
				if(Input.touches.Length != 0 && Input.touches[0].phase == TouchPhase.Began){
					startgui = false ;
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
		// Cancels pending timers so none of them closes the re-armed intro panel early.
		StopAllCoroutines();
		startgui = true ;
	}
	
}
