using UnityEngine;
using System.Collections;

/// <summary>
/// Curtain states: opening is the request, isopen means the open clip has finished, and wait means
/// the open clip is still running.
/// </summary>
public class Vorhang : MonoBehaviour {

    public GameObject vorhang;

    private bool opening;
    private bool isopen;
    private bool wait;

	// Use this for initialization
	void Start () {
	
    
	}
	
	// Update is called once per frame
	void Update () {
        if (!isopen && opening)
        {
            // wait keeps the open coroutine from being started again on every frame while the clip
            // plays.
            if (!wait)
            {
                StartCoroutine(waitToSetOpen());
            }
        }
        else if (isopen && opening)
        {
            vorhang.animation.CrossFade("still");
        }
        else if(!opening)
        {
            // Runs every frame while closed. Clearing isopen makes the next open request replay
            // the "open" clip.
            vorhang.animation.CrossFade("close", 0.3f, PlayMode.StopAll);
            isopen = false;
        }
	}

    /// <summary>
    /// waits till the open animation is finished
    /// </summary>
    IEnumerator waitToSetOpen()
    {
        wait = true;
        vorhang.animation.CrossFade("open", 0.3f);
        // Waits for the length of the "open" clip. Only after that does Update switch to "still".
        yield return new WaitForSeconds(vorhang.animation["open"].length);
        isopen = true;
        wait = false;
    }

    /// <summary>
    /// call this function to open the curtains
    /// </summary>
    public void openCurtain()
    {
        opening = true;
    }

    /// <summary>
    /// call this function to close the curtains
    /// </summary>
    public void closeCurtain()
    {
        opening = false;
    }
}
