/*
 * Walks a character across a horizontal plane toward the point the user touches, using the walk3
 * animation while it moves and an IdleAnimationHandler when it stops. Start scales every speed and
 * distance by sizeFactor once. Update turns touches into targetPosition and targetDistance, then
 * moves the transform with MoveTowards until it arrives or stops moving. While the ScreenshotGUI
 * on the ARCamera reports its button clicked, nothing moves and animation stops.
 */
using UnityEngine;

public class MoveObjectInC : MonoBehaviour
{
	public float walkSpeed = 27.0f;
	public float runSpeed = 216.0f;
	public float maxWalkSpeed = 110.0f;
	public float minDistance = 20.0f;
	public float runDistance = 150.0f;
	
	public float sizeFactor = 1.5f;
	
	public Vector3 targetPosition;
	public Vector3 oldPosition;
	public float targetDistance;
	private float asignedSpeed;
	
	private Quaternion targetRotation;
	
	private Vector3 initpos = new Vector3(0,0,0);
	public GameObject einhornCube;
	
	private IdleAnimationHandler idleHandler;
	
	private GameObject arcamera;
	
	private bool firstclick = true;
	
	private bool isRunning = false;
	
	private bool isTurning = false;
	private float RotationDelay;
	public bool screenButtonPressed = false;

	 
	void Awake(){
		idleHandler = GetComponent<IdleAnimationHandler>();
		// Looked up by name; Update expects an object called ARCamera that carries a
		// ScreenshotGUI.
		arcamera = GameObject.Find("ARCamera");
	}
	
	void Start () {
		
		// Applied once. With the default 1.5, walk 27, run 216, min 20, run distance 150 and max
		// walk 110 become 40.5, 324, 30, 225 and 165.
		walkSpeed = sizeFactor * walkSpeed;
		runSpeed = sizeFactor * runSpeed;
		minDistance = sizeFactor * minDistance;
		runDistance = sizeFactor * runDistance;
		maxWalkSpeed = sizeFactor * maxWalkSpeed;
		targetPosition = new Vector3(0.0f,0.0f,0.0f);
		initpos = Vector3.zero;
		}
	
	void Update () {
		
		if(!arcamera.GetComponent<ScreenshotGUI>().getButtonClicked()){
			// A hidden character drops any pending target, so it does not walk on after it
			// reappears.
			if(!renderer.enabled){
				targetPosition = new Vector3(0.0f,0.0f,0.0f);
				targetDistance = 0.0f;
			}
			Vector3 oldPosition = transform.position;
			// initpos records the position at the first touch only; from then on
			// initPositionIsZero returns false unless that position was the origin.
			if(Input.touches.Length > 0 && firstclick){
				initpos = transform.position;
				firstclick  = false;
			}
			if(Input.touches.Length > 0)
			{
				if( Input.touches[0].phase == TouchPhase.Moved ||
				    Input.touches[0].phase == TouchPhase.Ended)
				{   
					// The plane passes through the character with up as its normal, and the hit
					// point's y is set to the character's height, so it moves only horizontally.
					Plane playerPlane = new Plane(Vector3.up, transform.position);	
					Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
					float hitdist = 0.0f;
					if (playerPlane.Raycast (ray, out hitdist)) {
						targetPosition = ray.GetPoint(hitdist);
						targetPosition.y = transform.position.y;
						targetRotation = Quaternion.LookRotation(targetPosition - transform.position);
						
						targetDistance = Vector3.Distance(targetPosition, transform.position);
					}
				}
			}
			
			
			// targetDistance keeps its value from the touch until the stop check clears it, so
			// movement carries on over later frames after the finger lifts; touches closer than
			// minDistance (30 after scaling) never move the character.
			if (targetDistance > minDistance) {
			transform.rotation = targetRotation;
			isTurning = false;
			idleHandler.stopIdle();
			float faktor = runDistance / minDistance;
			float speedFaktor = runSpeed / walkSpeed/(faktor / (targetDistance / minDistance));
			
			speedFaktor = speedFaktor > 1.0f ? speedFaktor : 1.0f;
			speedFaktor = speedFaktor > 3.0f ? 3.0f : speedFaktor;
			asignedSpeed = speedFaktor * walkSpeed;
			animation["walk3"].speed = speedFaktor;
				// Either branch sets runSpeed and plays walk3 at double speed; only the else
				// branch sets isRunning, which keeps later frames in that branch until the stop
				// check clears the flag.
				if(targetDistance < runDistance && asignedSpeed < maxWalkSpeed*sizeFactor && !isRunning){
					asignedSpeed = runSpeed;
					animation["walk3"].speed = 2.0f;
					animation.CrossFade("walk3",0.3f);
					
					}else{
					asignedSpeed = runSpeed;
					animation["walk3"].speed = 2.0f;
					animation.CrossFade("walk3",0.3f);
						isRunning = true;
					}
				
				// MoveTowards never overshoots, so the character lands exactly on targetPosition;
				// at runSpeed 324 and 0.02 s per frame it covers 6.48 units a frame.
				transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * asignedSpeed);
			}		
			// Stops on arrival, or when this frame produced no movement; the reset and startIdle
			// then run on every such frame.
			if(transform.position == targetPosition || (transform.position == oldPosition && !isTurning)){
				targetDistance = 0;
				asignedSpeed = 0.0f;
				isRunning = false;
				idleHandler.startIdle();
			}
		}
		else{
			animation.Stop();
		}
	}
	
	
	/// <summary>
	/// Returns the side of targetDir relative to fwd about up: 1 when the cross product points
	/// along up or the vectors are parallel, -1 when it points against up.
	/// </summary>
	float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up)
	{
			Vector3 perp = Vector3.Cross(fwd, targetDir);
            float dir = Vector3.Dot(perp, up);
            if (dir > 0.0f) {
                return 1.0f;
            } else if (dir < 0.0f) {
                return -1.0f;
            } else {
                return 1.0f;
    		}
	}
	
	/// <summary>
	/// Snaps position and rotation to einhornCube, which must be assigned.
	/// </summary>
	public void resetPosition(){
		this.gameObject.transform.position = einhornCube.transform.position;
		this.gameObject.transform.rotation = einhornCube.transform.rotation;
	}
	
	public bool initPositionIsZero(){
		if(initpos == Vector3.zero ){
			return true;
		}
		return false;
	}
	
}
