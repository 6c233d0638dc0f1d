using UnityEngine;
using System.Collections;

/// <summary>
/// Fades alphavalue upward in 0.1 steps and clears up once it reaches full opacity.
/// </summary>
public class ChangeAlpha : MonoBehaviour {

	private bool up;
	private float alphavalue=1;

	// Use this for initialization
	void Start () {
		alphavalue =1;
		up=false;
	}
	
	// Update is called once per frame
	void Update () {
		StartCoroutine(changeAlphaValue());
	}

	IEnumerator changeAlphaValue(){
		yield return new WaitForSeconds(0.1f);
		if(up){
			alphavalue = alphavalue+0.1f;
			// Uses >= because ten float steps of 0.1 may not land exactly on 1.
			if(alphavalue>=1){
				up=false;
			}
		}
	}
}
