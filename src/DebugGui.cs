/*
 * Draws a nochmal image button near the bottom-left. Pressing it calls resetGlaeser on this
 * object's TouchtoAddForce.
 */
using UnityEngine;

public class DebugGui : MonoBehaviour {


	public Texture2D nochmal;

	void OnGUI(){
		
	int width = Screen.width, height = Screen.height;
		Rect restartrecttablet = new Rect(20, height-(height/16)-20, nochmal.width,nochmal.height);
		if(GUI.Button(restartrecttablet,nochmal,GUIStyle.none)){
			
			GetComponent<TouchtoAddForce>().resetGlaeser();
			
		}
	}
}
