/*
 * Runs a packing round over six scene objects. Start records where they stand. OnGUI shows an
 * intro overlay while startgui is set, and a completion overlay once the child DestroyCollision
 * reports getNumcols() of at least numofcols; a touch on the completion overlay calls resetGUI.
 * resetGUI puts the objects back at the recorded positions, turns their renderers and trigger
 * colliders on again and resets the counter in DestroyCollision. Nothing is drawn while the
 * NoTrackingGUI on arcamera has showInfo set, and resetCoroutine cancels the pending ten-second
 * timeout and raises startgui so the intro overlay shows anew.
 */
using UnityEngine;
using System.Collections;

public class KofferGUI : MonoBehaviour
{
	/// <summary>
	/// The six objects of the round; initPositions, enableCubeColliders and resetGUI each touch all
	/// of them, so every one must be assigned.
	/// </summary>
	public GameObject zylinder;
	public GameObject spitzhut;
	public GameObject spitzhut2;
	public GameObject reif;
	public GameObject kegel;
	public GameObject hut;

	public Texture2D rahmen;
	public Font myfont;

	/// <summary>
	/// While true, OnGUI draws the intro overlay; it is cleared by a touch that begins during OnGUI
	/// or by waitAndSetBool after ten seconds.
	/// </summary>
	public bool startgui = false;

	public GameObject hutpos;
	public GameObject zylinderpos;
	public GameObject spitzhutpos;
	public GameObject spitzhut2pos;
	public GameObject reifpos;
	public GameObject kegelpos;
	/// <summary>
	/// Hit count at which the completion overlay appears; with the default 6 it shows once
	/// getNumcols() returns 6 or more.
	/// </summary>
	public int numofcols = 6; 
	
	Vector3 [] pos;
	/// <summary>
	/// Snapshot of the six objects' positions taken by initPositions; resetGUI restores from it
	/// only while zpos is non-zero.
	/// </summary>
	Vector3 zpos;
	Vector3 spos;
	Vector3 s2pos;
	Vector3 rpos;
	Vector3 kpos;
	Vector3 hpos;
	
	private Renderer[] r;
	
	int height;
	int width;

	/// <summary>
	/// Must carry NoTrackingGUI and InstruktionsGUI components, which OnGUI reads and writes on
	/// every call.
	/// </summary>
	public GameObject arcamera;
	
	void Start(){
		
		// zpos is still zero on a first Start unless initPositions already ran, so this takes the
		// snapshot of the starting layout.
		if(zpos == Vector3.zero){
			zpos = new Vector3(0.0f,0.0f,0.0f);
			spos = new Vector3(0.0f,0.0f,0.0f);
			s2pos = new Vector3(0.0f,0.0f,0.0f);
			rpos = new Vector3(0.0f,0.0f,0.0f);
			kpos = new Vector3(0.0f,0.0f,0.0f);
			hpos = new Vector3(0.0f,0.0f,0.0f);
			initPositions();
		}
	}
	
	void OnGUI () {
		if(!arcamera.GetComponent<NoTrackingGUI>().showInfo){

			GUIStyle style = new GUIStyle();
			style.fontSize = 50;
			style.font = myfont;
			style.normal.textColor = Color.white;
			style.alignment = TextAnchor.MiddleCenter;
			
			float height = Screen.height;
			float width = Screen.width;
			float faktor = 1.0f;
			
			// The thresholds run from largest to smallest with no early exit, so the smallest
			// matching one wins. Example: height 700 passes 1280, 1024, 854 and 800, leaving
			// fontSize 30 and faktor 0.6; height 1300 keeps 50 and 1.0.
			if(height <= 1280){
				style.fontSize = 40;
				faktor = 0.8f;
			}
			if(height <= 1024){
				style.fontSize = 35;
				faktor = 0.7f;
			}
			if(height <= 854){
				style.fontSize = 30;
				faktor = 0.65f;
			}
			if(height <= 800){
				style.fontSize = 30;
				faktor = 0.6f;
			}
			if(height <= 480){
				style.fontSize = 20;
				faktor = 0.4f;
			}
			if(height <= 320){
				faktor = 0.3f;
			}
			if(startgui == true){
				// Clears the InstruktionsGUI intro flag so it does not show alongside this one. A
				// new waitAndSetBool coroutine starts on each OnGUI call while startgui stays
				// true, and the first to finish clears it.
				arcamera.GetComponent<InstruktionsGUI>().startgui = false;
				StartCoroutine(waitAndSetBool());
				float topoff = Screen.height/2-580;
				GUI.Box(new Rect(0,0,Screen.width,Screen.height), string.Empty);
				width = Screen.width;
				height = Screen.height;
				float rotOffset = 0;
				
				// On landscape screens the GUI matrix turns 90 degrees about the centre so the
				// frame draws as in portrait. Example: a 1024x600 screen ends with fontSize 30,
				// faktor 0.6 and rotOffset -60.
				if(Screen.height<Screen.width){
					if(height <= 800){
						style.fontSize = 30;
						faktor = 0.65f;
					}
					if(height <= 600){
						style.fontSize = 30;
						faktor = 0.6f;
						rotOffset = -60;
					}
					if(height <= 480){
						style.fontSize = 30;
						faktor = 0.6f;
					}
					if(height <= 320){
						faktor = 0.4f;
						style.fontSize = 20;
					}
					GUIUtility.RotateAroundPivot(90, new Vector2(Screen.width/2, Screen.height/2));
				}
				RahmenUndText.Instance.showGUI(LocalizationText.GetText("chaos"), LocalizationText.GetText("weiter"));
				float offsetx = 60;
				float offsety = 50;
				bool rotated = false;
				
				// Only the first touch counts, and only in its Began phase, so a finger already
				// held down does not dismiss the overlay.
				if(Input.touches.Length != 0)
				{
					if( Input.touches[0].phase == TouchPhase.Began)
					{
						startgui=false;
					}
				}
			}

			DestroyCollision destroyCollision = GetComponentInChildren<DestroyCollision>();
			width = Screen.width;
			height = Screen.height;
			// Without a DestroyCollision child the completion overlay never shows.
			if(destroyCollision != null && destroyCollision.getNumcols() >= numofcols){
				float topoff = Screen.height/2-580;
				
				GUI.Box(new Rect(0,0,Screen.width,Screen.height), string.Empty);
				
				float rotOffset = 0;
				
				if(Screen.height<Screen.width){
					if(height <= 800){
						style.fontSize = 30;
						faktor = 0.65f;
					}
					if(height <= 600){
						style.fontSize = 30;
						faktor = 0.6f;
						rotOffset = -60;
					}
					if(height <= 480){
						style.fontSize = 30;
						faktor = 0.6f;
					}
					if(height <= 320){
						faktor = 0.4f;
						style.fontSize = 20;
					}
					GUIUtility.RotateAroundPivot(90, new Vector2(Screen.width/2, Screen.height/2));
				}
				RahmenUndText.Instance.showGUI(LocalizationText.GetText("sachen_gepackt"), LocalizationText.GetText("nochmal"));
				float offsetx = 60;
				float offsety = 50;
				bool rotated = false;
				
				// The -90 turn undoes the earlier 90-degree rotation so later GUI drawing is
				// upright. Both offsets become 140; offsety becomes 250 on screens at least 700
				// tall, and offsetx stays 60 at 320 or less.
				if(Screen.height<Screen.width){
					if(height > 320)
						offsetx = 140;
					offsety = 140;
					if(Screen.height >= 700)
						offsety = 250;
					
					GUIUtility.RotateAroundPivot(-90, new Vector2(Screen.width/2, Screen.height/2));
					rotated = true;
				}
				
				if(Input.touches.Length != 0)
				{
					// A new touch restarts the round through resetGUI, which calls resetNumCols on
					// the same DestroyCollision.
					if( Input.touches[0].phase == TouchPhase.Began)
					{
						resetGUI();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Copies the current world positions; calling it after the objects moved changes what resetGUI
	/// restores.
	/// </summary>
	public void initPositions(){
		zpos = zylinder.transform.position;
		spos = spitzhut.transform.position;
		s2pos = spitzhut2.transform.position;
		rpos = reif.transform.position;
		kpos = kegel.transform.position;
		hpos = hut.transform.position;
	}
	
	/// <summary>
	/// Each collider is switched on and made a trigger, so contacts raise trigger events instead of
	/// pushing bodies apart.
	/// </summary>
	public void enableCubeColliders(){
		zylinder.collider.enabled = true;
		spitzhut.collider.enabled = true;
		spitzhut2.collider.enabled = true;
		reif.collider.enabled = true;
		kegel.collider.enabled = true;
		hut.collider.enabled = true;
	
		zylinder.collider.isTrigger = true;
		spitzhut.collider.isTrigger = true;
		spitzhut2.collider.isTrigger = true;
		reif.collider.isTrigger = true;
		kegel.collider.isTrigger = true;
		hut.collider.isTrigger = true;
	}
	
	/// <summary>
	/// Clears startgui after ten seconds so the intro overlay closes even without a touch;
	/// StopAllCoroutines in resetCoroutine cancels it.
	/// </summary>
	private IEnumerator waitAndSetBool()
	{
		yield return new WaitForSeconds(10);
		startgui = false;
	}
	
	public void resetGUI(){
		if(GetComponentInChildren<DestroyCollision>())
			GetComponentInChildren<DestroyCollision>().resetNumCols();
		// A zero zpos means no snapshot was taken, so positions stay as they are; this also skips
		// restoring when the zylinder was recorded exactly at the origin.
		if(zpos != Vector3.zero){
			zylinder.transform.position = zpos;
			spitzhut.transform.position = spos;
			spitzhut2.transform.position = s2pos;
			reif.transform.position = rpos;
			hut.transform.position = hpos;
			kegel.transform.position = kpos;
		}
		Renderer[] r;
		// Renderers are enabled on each object and all of its children, showing every part of the
		// six objects again.
		r = zylinder.GetComponentsInChildren<Renderer>();
		foreach(Renderer renderer in r){
			renderer.enabled = true;
		}
		r = spitzhut.GetComponentsInChildren<Renderer>();
		foreach(Renderer renderer in r){
			renderer.enabled = true;
		}
		r = spitzhut2.GetComponentsInChildren<Renderer>();
		foreach(Renderer renderer in r){
			renderer.enabled = true;
		}
		r = reif.GetComponentsInChildren<Renderer>();
		foreach(Renderer renderer in r){
			renderer.enabled = true;
		}
		r = hut.GetComponentsInChildren<Renderer>();
		foreach(Renderer renderer in r){
			renderer.enabled = true;
		}
		r = kegel.GetComponentsInChildren<Renderer>();
		foreach(Renderer renderer in r){
			renderer.enabled = true;
		}
		GetComponentInChildren<DestroyCollision>().hidePlatzhalterObjects();
		// Colliders come back last, as triggers, so the round can be played again.
		enableCubeColliders();
	}
	
	/// <summary>
	/// Stops every coroutine on this component, including pending waitAndSetBool timers, then
	/// raises startgui so the intro overlay shows again and OnGUI starts a fresh timeout.
	/// </summary>
	public void resetCoroutine(){
		StopAllCoroutines();
		startgui = true;
	}
}
