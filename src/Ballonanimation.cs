/*
 * Starts a looping clip on balloons named Ballon_1 to Ballon_5. Each plays the clip with its own
 * number after a random delay, and objects with any other name play nothing.
 */
using UnityEngine;
using System.Collections;

public class Ballonanimation : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		if(gameObject.name.Equals("Ballon_1")){
			animation["Ballon1"].wrapMode= WrapMode.Loop;
			StartCoroutine(waitAndAnimate(1));
		}
		if(gameObject.name.Equals("Ballon_2")){
			animation["Ballon2"].wrapMode= WrapMode.Loop;
			StartCoroutine(waitAndAnimate(2));
		}
		if(gameObject.name.Equals("Ballon_3")){
			animation["Ballon3"].wrapMode= WrapMode.Loop;
			StartCoroutine(waitAndAnimate(3));
		}
		if(gameObject.name.Equals("Ballon_4")){
			animation["Ballon4"].wrapMode= WrapMode.Loop;
			StartCoroutine(waitAndAnimate(4));
		}
		if(gameObject.name.Equals("Ballon_5")){
			animation["Ballon5"].wrapMode= WrapMode.Loop;
			StartCoroutine(waitAndAnimate(5));
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	private IEnumerator waitAndAnimate(int i)
	{
		// The float overload of Random.Range gives a delay between 0 and 1 second, so the balloons
		// start out of step.
		yield return new WaitForSeconds(Random.Range(0f, 1f));
		animation.Play("Ballon"+i);
	}
}
