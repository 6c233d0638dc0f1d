/*
 * Connects marker tracking to the full-version dialog. When the trackable on this object is
 * detected or tracked, it cancels the instruction and no-tracking GUIs on the ARCamera and sets
 * VollversionGUI.startgui. In every other state it reactivates NoTrackingGUI and hides the dialog
 * through resetCoroutine. Start runs OnTrackingLost once, so the scene begins in the lost state.
 */
using UnityEngine;

public class VollversionTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
    #region PRIVATE_MEMBER_VARIABLES

    private TrackableBehaviour mTrackableBehaviour;
    private GameObject arcamera;
    #endregion // PRIVATE_MEMBER_VARIABLES



    #region UNTIY_MONOBEHAVIOUR_METHODS

    void Start()
    {
        arcamera = GameObject.Find("ARCamera");
        setQualityToIos();
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);

        }

        // The initial call requires VollversionGUI on this object, because OnTrackingLost calls
        // resetCoroutine on it unconditionally.
        OnTrackingLost();

    }

    #endregion



    #region PUBLIC_METHODS

    /// <summary>
    /// Implementation of the ITrackableEventHandler function called when the
    /// tracking state changes.
    /// </summary>
    public void OnTrackableStateChanged(
                                    TrackableBehaviour.Status previousStatus,
                                    TrackableBehaviour.Status newStatus)
    {
        // DETECTED and TRACKED both count as found; every other status counts as lost.
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED)
        {
            OnTrackingFound();
        }
        else
        {
            OnTrackingLost();
        }
    }

    private void setQualityToIos()
    {
    }


    #endregion // PUBLIC_METHODS
    #region PRIVATE_METHODS


    private void OnTrackingFound()
    {


        arcamera.GetComponent<InstruktionsGUI>().cancelAllGUI();
        arcamera.GetComponent<NoTrackingGUI>().cancelAllGUI();
        gameObject.GetComponent<VollversionGUI>().startgui = true;
        Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
    }


    private void OnTrackingLost()
    {
        // If no object named ARCamera was found, only the dialog is reset.
        if (arcamera)
        {
            arcamera.GetComponent<NoTrackingGUI>().activate = true;
        }
        
        gameObject.GetComponent<VollversionGUI>().resetCoroutine();
    }
    
    #endregion // PRIVATE_METHODS
}
