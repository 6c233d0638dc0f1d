/*
 * Builds one user-defined image target from the camera view on demand and shows the scan controls
 * for it. Start registers this component with the UserDefinedTargetBuildingBehaviour on the same
 * object. The builder then calls OnInitialized, which creates and activates an empty data set. It
 * reports frame quality through OnFrameQualityChanged and hands each built source to
 * OnNewTrackableSource, which swaps it into the data set as a copy of ImageTargetTemplate. OnGUI
 * draws a scan toggle and, while scanning, a quality indicator that doubles as the build button.
 * It draws only while NoTrackingGUI on Arcamera reports active and no share dialogue is open;
 * Update refreshes that state each frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UserDefinedTargetEventHandler : MonoBehaviour, IUserDefinedTargetEventHandler
{
    #region PRIVATE_MEMBERS

    private const string ERROR_TEXT_ORIENTATION = "The User Defined Targets sample must have" +
        " a landscape left orientation";

    private UserDefinedTargetBuildingBehaviour mTargetBuildingBehaviour;
    private ImageTracker mImageTracker;
    private DataSet mBuiltDataSet;

    /// <summary>
    /// Set only when a tracker was returned and the data set was created and activated.
    /// </summary>
    private bool mOnInitializedCalled;

    /// <summary>
    /// Incremented once per received source and appended to target names. The first build is named
    /// with -0, and the next with -1 after one source has arrived.
    /// </summary>
    private int mTargetCounter;
    /// <summary>
    /// Starts at NONE, which the GUI treats like LOW, so the indicator shows the bad texture until
    /// the builder reports a better frame.
    /// </summary>
    private ImageTargetBuilder.FrameQuality mFrameQuality = ImageTargetBuilder.FrameQuality.FRAME_QUALITY_NONE;
    private string mCurrentTargetName;

    private bool mDrawInstructionsFlag;
    private bool mDoShowInstructions = true;

    /// <summary>
    /// Help panel flag: set each time the scan toggle is pressed, and cleared by a new touch while
    /// the panel is shown.
    /// </summary>
    private bool hilfebool = false;
    private bool scanning;
    private bool showGUI;

    #endregion // PRIVATE_MEMBERS

    #region PUBLIC_MEMBERS
    public ImageTargetBehaviour ImageTargetTemplate;
    public Texture2D rahmen;
    public Font myfont;
    public Texture2D startScanning;
    public Texture2D isScanning;
    public Texture2D goodTarget;
    public Texture2D badTarget;
    public GUISkin mySkin;
    public GameObject Arcamera;
    /// <summary>
    /// Found by its tag in Start; OnGUI reads the ScreenshotGUI component on it.
    /// </summary>
    private GameObject MainCamera;
    #endregion PUBLIC_MEMBERS

    #region IUserDefinedTargetEventHandler



    /// <summary>
    /// Called when UserDefinedTargetBuildingBehaviour has been initialized successfully
    /// </summary>
    public void OnInitialized()
    {
        showGUI = false;
        scanning = false;
        mImageTracker = TrackerManager.Instance.GetTracker<ImageTracker>();
        // If no tracker is returned, no data set is created and mOnInitializedCalled stays false.
        if (mImageTracker != null)
        {
            mBuiltDataSet = mImageTracker.CreateDataSet();
            mImageTracker.ActivateDataSet(mBuiltDataSet);
            mOnInitializedCalled = true;
        }
    }

    public void OnFrameQualityChanged(ImageTargetBuilder.FrameQuality frameQuality)
    {
        mFrameQuality = frameQuality;
    }


    /// <summary>
    /// Called when a new Trackable source has been created
    /// </summary>
    public void OnNewTrackableSource(TrackableSource trackableSource)
    {
        Debug.Log("OnNewTrackableSource");

        // The data set is deactivated while its trackables change and reactivated at the end of
        // the method.
        mImageTracker.DeactivateDataSet(mBuiltDataSet);
        // Destroy the oldest target if the limit of the database has been reached
        if (mBuiltDataSet.HasReachedTrackableLimit() || mBuiltDataSet.GetTrackables().Count() >= 1)
        {
            IEnumerable<Trackable> trackables = mBuiltDataSet.GetTrackables();
            Trackable oldest = null;
            foreach (Trackable trackable in trackables)
                oldest = trackable;

            if (oldest != null)
            {
                mBuiltDataSet.Destroy(oldest, true);
            }
        }
        
        // Get predefined trackable and instantiate it
        ImageTargetBehaviour imageTargetCopy = (ImageTargetBehaviour)Instantiate(ImageTargetTemplate);
        // Each new source gets a fresh clone of the template, which becomes the trackable's
        // GameObject.
        mBuiltDataSet.CreateTrackable(trackableSource, imageTargetCopy.gameObject);

        mTargetCounter++;

        mImageTracker.ActivateDataSet(mBuiltDataSet);
        
    }

    #endregion // IUserDefinedTargetEventHandler

    #region MonoBehaviorMethods

    void Start()
    {
        MainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        mTargetBuildingBehaviour = GetComponent<UserDefinedTargetBuildingBehaviour>();
        // Without a builder component on this object, nothing is registered and the callbacks
        // above are never invoked.
        if (mTargetBuildingBehaviour)
        {
            mTargetBuildingBehaviour.RegisterEventHandler(this);
        }
    }

    void Update()
    {
        // Arcamera must carry NoTrackingGUI. Its getActive result gates OnGUI on the next GUI
        // pass.
        showGUI = Arcamera.GetComponent<NoTrackingGUI>().getActive();
    }

    void OnGUI()
    {
        if (showGUI && !MainCamera.GetComponent<ScreenshotGUI>().drawShareDialogue)
        {
            GUI.skin = mySkin;
            float topoff = Screen.height / 2 - 580;
            float scale = 1;
            float x = Screen.width;
            float y = Screen.height;

            GUIStyle myStyle = new GUIStyle();
            myStyle.fontSize = 50;
            myStyle.font = myfont;
            myStyle.normal.textColor = Color.white;
            myStyle.alignment = TextAnchor.MiddleCenter;

            // The thresholds are checked in order, and each match overrides the previous one, so
            // the smallest matching threshold wins. A height of 800 ends at font 30 and scale 0.6;
            // 1000 ends at 35 and 0.7. Above 1280, scale stays 1 and font stays 50.
            if (y <= 1280)
            {
                myStyle.fontSize = 50;
                scale = 0.8f;
            }

            if (y <= 1024)
            {
                myStyle.fontSize = 35;
                scale = 0.7f;
            }

            if (y <= 854)
            {
                myStyle.fontSize = 30;
                scale = 0.65f;
            }

            if (y <= 800)
            {
                myStyle.fontSize = 30;
                scale = 0.6f;
            }

            if (y <= 480)
            {
                myStyle.fontSize = 20;
                scale = 0.4f;
            }

            if (y <= 320)
            {
                scale = 0.3f;
            }

            float rotOffset = 0;
            float rahmenheight = 926;

            // In landscape the help panel recomputes scale with its own thresholds. For example, a
            // height of 600 gives font 30, scale 0.6 and a shift of -60, and that shift also stays
            // for smaller heights. The matrix is then turned so the panel reads in portrait.
            if (hilfebool)
            {

                if (Screen.height < Screen.width)
                {
                    if (y <= 800)
                    {
                        myStyle.fontSize = 30;
                        scale = 0.65f;
                    }

                    if (y <= 600)
                    {
                        myStyle.fontSize = 30;
                        scale = 0.6f;
                        rotOffset = -60;
                    }

                    if (y <= 480)
                    {
                        myStyle.fontSize = 30;
                        scale = 0.6f;
                    }

                    if (y <= 320)
                    {
                        scale = 0.4f;
                        myStyle.fontSize = 20;
                    }

                    GUIUtility.RotateAroundPivot(90, new Vector2(Screen.width / 2, Screen.height / 2));
                }

                // A box is drawn behind the frame, inset 60 times scale and 500 times scale wide.
                GUI.Box(new Rect((Screen.width - rahmen.width * scale) / 2 + rotOffset + 60 * scale, (Screen.height - (rahmen.height * scale + 107 * scale)) / 3, 500 * scale, rahmenheight * scale), string.Empty);
                GUI.DrawTexture(new Rect((Screen.width - rahmen.width * scale) / 2 + rotOffset, (Screen.height - (rahmen.height * scale + 107 * scale)) / 3, 605 * scale, rahmenheight * scale), rahmen, ScaleMode.ScaleAndCrop, true);


                float offsetx = 60;
                rahmenheight = 926;
                string text = "Kein Marker vorhanden? \n Kein Problem. \n Richte die Kamera auf \n eine Flache Ebene mit einem Bild, \n schaue ob der obere Button\n gruen wird, druecke ihn und schon \n steht Prinzession Valrinex \n vor dir.\n Versuche das Bild genau von oben\n und bei gutem Licht zu \n erwischen. \n Sollte es nicht klappen \n versuch es mit \n einem anderen Bild.\n \n Weiter";
                float offsety = 180;

                // Landscape layout: the label moves down (offsety 300 when the height is at least
                // 800, else 140), the matrix is turned back, and a variant of the help text with
                // fewer line breaks is used.
                if (Screen.height < Screen.width)
                {
                    // we are in landscape mode
                    if (y > 320)
                    {
                        offsetx = 140;
                    }

                    offsety = 140;

                    if (Screen.height >= 800)
                    {
                        offsety = 300;
                    }

                    GUIUtility.RotateAroundPivot(-90, new Vector2(Screen.width / 2, Screen.height / 2));

                    text = "Kein Marker vorhanden?  Kein Problem. \n Richte die Kamera auf  eine Flache Ebene mit einem Bild,\n schaue ob der obere Button gruen wird,\n druecke ihn und schon  steht Prinzession Valrinex\n vor dir.\n Versuche das Bild genau von oben und bei gutem Licht zu \n erwischen. \n Sollte es nicht klappen versuch es mit einem anderen Bild.";
                }

                GUI.Label(new Rect((Screen.width - rahmen.width * scale) / 2 + 70 * scale, (Screen.height - (rahmen.height * scale + 107 * scale)) / 3 + offsety * scale, (470 * scale), (850 * scale) * 0.5f), text, myStyle);

                if (Input.touches.Length != 0)
                {
                    if (Input.touches[0].phase == TouchPhase.Began)
                    {
                        hilfebool = false;
                        // Consumes the current GUI event after closing help.
                        Event.current.Use();
                    }
                }
            }

            // The toggle icon shows the current scanning state in the top-left square of 100 times
            // scale. The invisible button drawn over the same square below catches the press.
            if (scanning)
            {
                GUI.DrawTexture(new Rect(0, 0, 100 * scale, 100 * scale), isScanning, ScaleMode.ScaleAndCrop);
            }
            else
            {
                GUI.DrawTexture(new Rect(0, 0, 100 * scale, 100 * scale), startScanning, ScaleMode.ScaleAndCrop);
            }
            // Each press flips scanning, starts or stops the builder to match, and reopens help.
            if (GUI.Button(new Rect(0, 0, 100 * scale, 100 * scale), string.Empty))
            {
                hilfebool = true;
                scanning = !scanning;
                if (scanning)
                {

                    mTargetBuildingBehaviour.StartScanning();
                }
                else
                {

                    mTargetBuildingBehaviour.StopScanning();
                }
            }
            if (scanning)
            {
                string text = "Good Target";

                // NONE and LOW both show the bad texture; every other quality shows the good
                // texture. The button over it builds a target and clears the scanning flag.
                if ((mFrameQuality == ImageTargetBuilder.FrameQuality.FRAME_QUALITY_NONE) || (mFrameQuality == ImageTargetBuilder.FrameQuality.FRAME_QUALITY_LOW))
                {
                    // low quality
                    text = "Bad Target";
                    GUI.DrawTexture(new Rect(100 * scale, 0, 100 * scale, 100 * scale), badTarget, ScaleMode.ScaleAndCrop);
                }
                else
                {
                    GUI.DrawTexture(new Rect(100 * scale, 0, 100 * scale, 100 * scale), goodTarget, ScaleMode.ScaleAndCrop);
                }
                if (GUI.Button(new Rect(100 * scale, 0, 100 * scale, 100 * scale), string.Empty))
                {
                    scanning = false;
                    BuildNewTarget();
                }



            }
        }
        // Runs on every pass, even when nothing was drawn, so the custom skin never stays set
        // after this method.
        GUI.skin = null;
    }

    /// <summary>
    /// The name is the template name, a dash, and the counter; for template T after two received
    /// sources, that gives T-2. The target width is the template's x size. The built source arrives
    /// later through OnNewTrackableSource.
    /// </summary>
    void BuildNewTarget()
    {
        mCurrentTargetName = string.Format("{0}-{1}",
                                                    ImageTargetTemplate.TrackableName,
                                                    mTargetCounter);

        Debug.Log("ImageTargetBuilder.Build with target name " + mCurrentTargetName);
        mTargetBuildingBehaviour.BuildNewTarget(mCurrentTargetName, ImageTargetTemplate.GetSize().x);

        Debug.Log("Successfully Built new Target");
    }
    #endregion // MonoBehaviorMethods

}
