/*
 * Turns taps on scene objects into full-screen text panels, and plays a particle effect once three
 * particular objects have all been tapped. Each frame, Update first runs TapSelect. TapSelect
 * raycasts ended touches from the main camera and sets a panel flag, and sometimes a progress
 * flag, by a substring of the hit object's name. OnGUI then draws whichever panels are flagged and
 * clears a panel's flag when a new touch begins. While all three progress flags are true, Update
 * keeps the ParticleSystem on zielPartikelsystem playing; otherwise it stops it every frame.
 * Closing the outside panel with a touch resets all three flags, which stops the effect on the
 * next Update.
 */
using UnityEngine;
using System.Collections;

public class TouchtoShowText : MonoBehaviour {

    /// <summary>
    /// Must carry a ParticleSystem component, because Update fetches it with GetComponent on every
    /// frame.
    /// </summary>
    public GameObject zielPartikelsystem;
    /// <summary>
    /// Frame texture. Its pixel width and height position the panels, but it is always drawn into a
    /// fixed 605 by 926 rectangle times scale.
    /// </summary>
    public Texture2D rahmen;

    /// <summary>
    /// Panel flags, written by TapSelect and read by OnGUI; all start false in Start.
    /// </summary>
    private bool draussengui;
    private bool pulligui;
    private bool kuchengui;
    private bool bettgui;
    private bool bildgui;

    private float topoff;
    
    private GUIStyle myStyle;
    public Font myfont;

    public AudioClip doet;
    public AudioClip pling;

    /// <summary>
    /// Progress flags for the three objects whose combination starts the particle effect. Each is
    /// set when its object is tapped and again on every GUI pass while its panel is open, and
    /// resetClicked clears all three together.
    /// </summary>
    private bool bildclicked;
    private bool kuchenklicked;
    private bool pulliclicked;


    private void Start()
    {
        draussengui = false;
        pulligui = false;
        kuchengui = false;
        bettgui = false;
        bildgui = false;

        bildclicked = false;
        kuchenklicked = false;
        pulliclicked = false;
    }

    private void Update()
    {
        // TapSelect runs before the check, so a tap that completes the set starts the effect in
        // the same frame.
        TapSelect();
        if (bildclicked && kuchenklicked && pulliclicked)
        {
            // The isPlaying guard keeps Play from being called again on every frame while the
            // effect is already running.
            if (!zielPartikelsystem.GetComponent<ParticleSystem>().isPlaying)
            {
                zielPartikelsystem.GetComponent<ParticleSystem>().Play();
            }
        }
        else
        {
            // Stop is called on every frame in which any flag is false, so clearing even one flag
            // halts the effect.
            zielPartikelsystem.GetComponent<ParticleSystem>().Stop();
        }
    }

    /// <summary>
    /// Clears only the progress flags, not the panels. OnGUI calls it when the outside panel is
    /// dismissed.
    /// </summary>
    public void resetClicked()
    {
        bildclicked = false;
        kuchenklicked = false;
        pulliclicked = false;
    }

    /// <summary>
    /// Closes every panel at once and leaves the progress flags untouched.
    /// </summary>
    public void hideAllGuis()
    {
        draussengui = false;
        pulligui = false;
        kuchengui = false;
        bettgui = false;
        bildgui = false;
    }

    void OnGUI()
    {
        // A new local style is built on every OnGUI call, so the settings below never carry over
        // between calls.
        GUIStyle myStyle = new GUIStyle();
        myStyle.font = myfont;
        myStyle.normal.textColor = Color.white;
        myStyle.alignment = TextAnchor.MiddleCenter;

        int screenHeight = Screen.height;
        int screenWidth = Screen.width;

        // The font size follows the device resolution only in portrait: width times 0.07, rounded.
        // For example, 1080 wide gives 75.6, which rounds to 76. In landscape the style keeps its
        // default size.
        if (Screen.currentResolution.width < Screen.currentResolution.height)
        {
            myStyle.fontSize = (int)Mathf.Round(Screen.currentResolution.width * 0.07f);
        }
        
        // Scale is fixed at 1, so the frame is drawn at 605 by 926 pixels.
        float scale = 1;

        // Outside panel: a full-screen box darkens the view, and drawing the frame and the two
        // localized texts is handed to RahmenUndText.
        if (draussengui)
        {
            topoff = Screen.height / 2 - 580;
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);

            float rotOffset = 0;

            

            // In landscape the GUI matrix is turned 90 degrees about the screen center before
            // drawing, so the panel reads in portrait. The matching -90 turn below restores it for
            // later draws.
            if (Screen.height < Screen.width)
            {
                // we are in landscape mode
                GUIUtility.RotateAroundPivot(90, new Vector2(Screen.width / 2, Screen.height / 2));

            }

            RahmenUndText.Instance.showGUI(LocalizationText.GetText("glueck"),LocalizationText.GetText("nochmal"));
            
            float offsetx = 60;
            float offsety = 50;
            bool rotated = false;

            if (Screen.height < Screen.width)
            {
                // we are in landscape mode
                GUIUtility.RotateAroundPivot(-90, new Vector2(Screen.width / 2, Screen.height / 2));
                rotated = true;
            }

            // Only the first touch closes the panel, and only in its Began phase. TapSelect reacts
            // to Ended, so the tap that opened a panel cannot close it in the same frame. The
            // closing tap's own Ended phase is still raycast by TapSelect later.
            if (Input.touches.Length != 0)
            {
                if (Input.touches[0].phase == TouchPhase.Began)
                {
                    draussengui = false;
                    resetClicked();
                }
            }
        }
        
        if (pulligui)
        {
            topoff = Screen.height / 2 - 580;
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);

            float rotOffset = 0;

            if (Screen.height < Screen.width)
            {
                // we are in landscape mode

                GUIUtility.RotateAroundPivot(90, new Vector2(Screen.width / 2, Screen.height / 2));

            }

            // The frame is centered horizontally, and its top sits one third into the space left
            // below. With a 1080 by 1920 screen and a 605 by 926 texture: x = (1080 - 605) / 2 =
            // 237.5 and y = (1920 - 1033) / 3 ≈ 295.7.
            GUI.DrawTexture(new Rect((Screen.width - rahmen.width * scale) / 2 + rotOffset, (Screen.height - (rahmen.height * scale + 107 * scale)) / 3, 605 * scale, 926 * scale), rahmen, ScaleMode.ScaleAndCrop, true);

            float offsetx = 60;
            float offsety = 50;
            bool rotated = false;
            if (Screen.height < Screen.width)
            {
                // we are in landscape mode

                GUIUtility.RotateAroundPivot(-90, new Vector2(Screen.width / 2, Screen.height / 2));
                rotated = true;
            }

            // The upper label spans half of 850 in height, starting 50 below the frame top. The
            // lower label spans a quarter, starting 650 below. Both are 470 wide and inset 70 from
            // the frame's left edge.
            GUI.Label(new Rect((Screen.width - rahmen.width*scale) / 2 + 70*scale, (Screen.height - (rahmen.height * scale + 107 * scale)) / 3 + offsety*scale, (470 * scale), (850 * scale) * 0.5f), LocalizationText.GetText("suche_weiter"), myStyle);
            GUI.Label(new Rect((Screen.width - rahmen.width * scale) / 2 + 70 * scale, (Screen.height - (rahmen.height * scale + 107 * scale)) / 3 + (offsety + 600)*scale, (470 * scale), (850 * scale) * 0.25f), LocalizationText.GetText("weiter"), myStyle);

            // The flag is set again on every GUI pass while this panel is shown, so a reset made
            // while it is open is undone on the next pass.
            pulliclicked = true;

            if (Input.touches.Length != 0)
            {
                if (Input.touches[0].phase == TouchPhase.Began)
                {
                    pulligui = false;
                }
            }
        }

        // This panel repeats the pulli layout with the same texts and keeps kuchenklicked set
        // while it is open.
        if (kuchengui)
        {
            topoff = Screen.height / 2 - 580;
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);

            float rotOffset = 0;

            if (Screen.height < Screen.width)
            {
                // we are in landscape mode

                GUIUtility.RotateAroundPivot(90, new Vector2(Screen.width / 2, Screen.height / 2));

            }

            GUI.DrawTexture(new Rect((Screen.width - rahmen.width * scale) / 2 + rotOffset, (Screen.height - (rahmen.height * scale + 107 * scale)) / 3, 605 * scale, 926 * scale), rahmen, ScaleMode.ScaleAndCrop, true);

            float offsetx = 60;
            float offsety = 50;
            bool rotated = false;
            if (Screen.height < Screen.width)
            {
                // we are in landscape mode

                GUIUtility.RotateAroundPivot(-90, new Vector2(Screen.width / 2, Screen.height / 2));
                rotated = true;
            }

            GUI.Label(new Rect((Screen.width - rahmen.width * scale) / 2 + 70 * scale, (Screen.height - (rahmen.height * scale + 107 * scale)) / 3 + offsety * scale, (470 * scale), (850 * scale) * 0.5f), LocalizationText.GetText("suche_weiter"), myStyle);
            GUI.Label(new Rect((Screen.width - rahmen.width * scale) / 2 + 70 * scale, (Screen.height - (rahmen.height * scale + 107 * scale)) / 3 + (offsety + 600) * scale, (470 * scale), (850 * scale) * 0.25f), LocalizationText.GetText("weiter"), myStyle);

            kuchenklicked = true;

            if (Input.touches.Length != 0)
            {
                if (Input.touches[0].phase == TouchPhase.Began)
                {
                    kuchengui = false;
                }
            }
        }

        // This panel repeats the pulli layout with the same texts and keeps bildclicked set while
        // it is open.
        if (bildgui)
        {
            topoff = Screen.height / 2 - 580;
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);

            float rotOffset = 0;

            if (Screen.height < Screen.width)
            {
                // we are in landscape mode

                GUIUtility.RotateAroundPivot(90, new Vector2(Screen.width / 2, Screen.height / 2));

            }

            GUI.DrawTexture(new Rect((Screen.width - rahmen.width * scale) / 2 + rotOffset, (Screen.height - (rahmen.height * scale + 107 * scale)) / 3, 605 * scale, 926 * scale), rahmen, ScaleMode.ScaleAndCrop, true);

            float offsetx = 60;
            float offsety = 50;
            bool rotated = false;
            if (Screen.height < Screen.width)
            {
                // we are in landscape mode

                GUIUtility.RotateAroundPivot(-90, new Vector2(Screen.width / 2, Screen.height / 2));
                rotated = true;
            }

            GUI.Label(new Rect((Screen.width - rahmen.width * scale) / 2 + 70 * scale, (Screen.height - (rahmen.height * scale + 107 * scale)) / 3 + offsety * scale, (470 * scale), (850 * scale) * 0.5f), LocalizationText.GetText("suche_weiter"), myStyle);
            GUI.Label(new Rect((Screen.width - rahmen.width * scale) / 2 + 70 * scale, (Screen.height - (rahmen.height * scale + 107 * scale)) / 3 + (offsety + 600) * scale, (470 * scale), (850 * scale) * 0.25f), LocalizationText.GetText("weiter"), myStyle);
            bildclicked = true;

            if (Input.touches.Length != 0)
            {
                if (Input.touches[0].phase == TouchPhase.Began)
                {
                    bildgui = false;
                }
            }
        }
    }

    /// <summary>
    /// For each touch that ended this frame, casts a ray from Camera.main through the touch point
    /// and classifies the first collider hit by substrings of its GameObject name. The checks are
    /// independent ifs, so a name containing several keys triggers several of them.
    /// </summary>
    void TapSelect()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Ended)
            {
                Ray ray = Camera.main.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {

                    // This contains the object that was hit, but outside the method scope below.
                    GameObject affectedObject = hit.transform.gameObject;

                    // Classification 
                    if (affectedObject.name.Contains("Hintergund2"))
                    {
                        // audio is the AudioSource on this GameObject, so one must be attached.
                        audio.PlayOneShot(pling);
                        draussengui = true;
                    }

                    // Both keys open the same outside panel and have no open-panel guard, so
                    // repeated taps replay pling each time.
                    if (affectedObject.name.Contains("Ziel"))
                    {
                        audio.PlayOneShot(pling);
                        draussengui = true;
                    }

                    if (affectedObject.name.Contains("Bild"))
                    {
                        // The guard plays doet and sets the flags only when this panel is not
                        // already open, so taps on an open panel are silent.
                        if (!bildgui)
                        {
                            bildclicked = true;
                            audio.PlayOneShot(doet);
                            bildgui = true;
                        }
                    }

                    if (affectedObject.name.Contains("hm...ding"))
                    {
                        if (!kuchengui)
                        {
                            kuchenklicked = true;
                            audio.PlayOneShot(doet);
                            kuchengui = true;
                        }
                            
                    }

                    if (affectedObject.name.Contains("Pulli"))
                    {
                        if (!pulligui)
                        {
                            pulliclicked = true;
                            audio.PlayOneShot(doet);
                            pulligui = true;
                        }
                    }

                    // Both this key and Clickdummy below set the same bettgui flag, behind the
                    // same guard.
                    if (affectedObject.name.Contains("Bett"))
                    {
                        if (!bettgui)
                        {
                            audio.PlayOneShot(doet);
                            bettgui = true;
                        }
                    }

                    if (affectedObject.name.Contains("Clickdummy"))
                    {
                        if (!bettgui)
                        {
                            audio.PlayOneShot(doet);
                            bettgui = true;
                        }
                    }
                }

            }
        }
    }

    /// <summary>
    /// After three seconds this coroutine clears four panel flags, leaving draussengui and the
    /// progress flags as they were.
    /// </summary>
    IEnumerator waitAndSetBool()
    {
        yield return new WaitForSeconds(3);
        pulligui = false;
        kuchengui = false;
        bettgui = false;
        bildgui = false;
    }
}
