/*
 * Lets touches drag an object named Cube across a plane that passes through this object's position
 * and faces its up vector. A touch that begins over any collider picks that object and plays a
 * click. Moves then shift a picked Cube by the change in the touch's plane point, and an ended
 * touch drops it.
 */
using UnityEngine;

using System;


public class DragMe : MonoBehaviour
{
    private GameObject obj;
    private Transform pickedObject = null;
    private Vector3 lastPlanePoint;
	
	public AudioClip click;
    // Use this for initialization
    void Start ()
    {
    }
    	
	// Update is called once per frame
	void Update ()
    {
	    // The plane is rebuilt each frame, so it follows this object as it moves.
	    Plane groundPlane = new Plane (transform.up, transform.position);
		
        foreach (Touch touchZero in Input.touches) 
        {
            Ray touchRay = Camera.main.ScreenPointToRay (touchZero.position);
            float distanceFromGround = 0;
            groundPlane.Raycast (touchRay, out distanceFromGround);
            Vector3 planePoint = touchRay.GetPoint(distanceFromGround);
 
            if(touchZero.phase == TouchPhase.Began) 
            {
                RaycastHit hit = new RaycastHit ();
                if (Physics.Raycast (touchRay, out hit, 1000)) 
                {
					this.audio.PlayOneShot (click);
                    pickedObject = hit.transform;
                    lastPlanePoint = planePoint;
                }
                else
                    pickedObject = null;
            }
            else if(touchZero.phase == TouchPhase.Moved && pickedObject != null) 
            {
            	if( pickedObject != null && pickedObject.name.Equals("Cube"))
				{	
					// Moving by the delta instead of snapping keeps the grab offset. If the plane
					// point shifts by (0.1, 0, 0), the Cube shifts by the same amount.
					Vector3 worldPosition = pickedObject.position + planePoint - lastPlanePoint;
	                pickedObject.position = worldPosition;
	                lastPlanePoint = planePoint;
				}
            }
            else if(touchZero.phase == TouchPhase.Ended)
                pickedObject = null;
        }
    }
}
