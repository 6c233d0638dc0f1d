/*
 * Draws full-screen IMGUI panels for the bar-breaking scene, but only while the camera's
 * NoTrackingGUI is not showing its info. While startgui is true, an intro panel shows until the
 * first touch or a ten-second timer clears it. AusbruchTrackableEventhandler sets startgui when
 * the marker is found. Once every bar in gitterlist reports free, a winning panel shows, and a
 * touch calls resetScene to restore the bars. The same handler calls resetCoroutine and resetScene
 * when the marker is lost.
 */
using UnityEngine;
using System.Collections;
public class AusbruchGui : MonoBehaviour {

	public GameObject[] gitterlist;
	public Texture2D rahmen;
	public Font myfont;
	public bool startgui;
	public GameObject arcamera;
	private bool guibool=true;



	void OnGUI(){

		if(!arcamera.GetComponent<NoTrackingGUI>().showInfo){
			
			GUIStyle style2 = new GUIStyle();
			
			style2.fontSize=50;
			style2.font = myfont;
			style2.normal.textColor = Color.white;
			style2.alignment = TextAnchor.MiddleCenter;
			
			float height = Screen.height;
			float width = Screen.width;
			float scale = 1f;
			
			// These checks run from large to small with no else, so the smallest matching
			// threshold wins. A height of 800 passes 1280, 1024, 854 and 800 and ends at font 30,
			// scale 0.6. A height of 320 takes font 20 from the 480 check and scale 0.3.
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
			
			
			if(startgui){
				// This turns off the camera's instruction intro so the two intros are not drawn
				// together. OnGUI runs several times per frame, so a new ten-second timer starts
				// on each pass while startgui holds, and the first to finish clears it.
				arcamera.GetComponent<InstruktionsGUI>().startgui=false;
				StartCoroutine(waitAndSetBool());
				float topoff = (Screen.height/2)-580;
				GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty);
				
				float rotOffset = 0;
				// On a landscape screen, where height is below width, the GUI matrix turns 90
				// degrees around the screen centre before showGUI and back by -90 afterwards. This
				// draws the panel rotated and leaves later drawing unrotated.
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

				RahmenUndText.Instance.showGUI(LocalizationText.GetText("rosalie_helfen"), LocalizationText.GetText("weiter"));
				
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
		=================== **GUI wenn Valrinex befreit** ======================
		=======================================================================*/
			guibool=true;
			// guibool starts true and is ANDed with each bar's free flag, so the winning panel
			// needs every bar free. An empty gitterlist counts as won.
			foreach(GameObject gitter in gitterlist){
				GitterKollision collision = gitter.GetComponentInChildren<GitterKollision>();
				guibool = guibool && collision.free;
			}
			if(guibool){
				
				
				float topoff = (Screen.height/2)-580;
				GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty);
				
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
				RahmenUndText.Instance.showGUI(LocalizationText.GetText("befreit"), LocalizationText.GetText("nochmal"));
				
				float offsetx = 60f;
				float offsety = 50f;
				bool rotated = false;
				
				if (Input.touches.Length != 0){
					
					
					if(Input.touches[0].phase==TouchPhase.Began){
						resetScene();
						
					}
				}
			}
		}
		
	}
	

	
	private string getWinningText()
	{
		if(Application.systemLanguage==SystemLanguage.German)
			return "Du hast Valrinex befreit";
		else
			return "Lorem Ipsum";
	}
	
	
	private IEnumerator waitAndSetBool()
	{
		yield return new WaitForSeconds(10);
		startgui=false;
	}
	
	/// <summary>
	/// Stops the intro timer and any other coroutine this component runs.
	/// </summary>
	public void resetCoroutine()
	{
		StopAllCoroutines();
		
	}
	

	/// <summary>
	/// Restores each non-null bar: Cylinder002 is shown, Cylinder003 and Cylinder004 are hidden,
	/// and every child GitterKollision counter goes back to zero. Each entry needs direct children
	/// with those names, because Find's result is used without a check.
	/// </summary>
	public void resetScene(){
		foreach(GameObject gitter in gitterlist){
			
			if(gitter){
				gitter.transform.Find("Cylinder002").renderer.enabled=true;
				gitter.transform.Find("Cylinder003").renderer.enabled=false;
				gitter.transform.Find("Cylinder004").renderer.enabled=false;
				GitterKollision[] collision = gitter.GetComponentsInChildren<GitterKollision>();
				if(collision!=null){
					foreach(GitterKollision collisionSub in collision){
						
						collisionSub.numberOfCollisions=0;
						
					}
				}
			}
		}

	}
	
}
