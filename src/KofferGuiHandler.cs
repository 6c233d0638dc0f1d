/*
 * Draws a full-screen win overlay in OnGUI whenever no object in ggstlist has its renderer
 * enabled; an empty list counts as all hidden.
 */
using UnityEngine;

public class KofferGuiHandler : MonoBehaviour
{
	private bool guibool = true;
	public GameObject[] ggstlist; 
	
	
	void OnGUI () {

		guibool = true;
foreach(GameObject ggst in ggstlist){
				guibool = guibool && !ggst.renderer.enabled;
		}	
				
		if(guibool){
			
		GUI.Box(new Rect(0,0,Screen.width,Screen.height), "Gewonnen");
		// The second box starts at the screen centre and is a quarter of each dimension, e.g.
		// 256x192 at (512,384) on a 1024x768 screen.
		GUI.Box (new Rect(Screen.width/2,Screen.height/2,Screen.width/4,Screen.height/4),"Koffer ist gepackt");
			}

	}
}
