/*
 * Keeps a supply of collectible stars scattered around a spawner object and counts collected ones,
 * up to a round of 25. Each frame Update refills the field through resetstars until amountOfStars
 * are alive, unless the round is finished or a panel is shown; collision scripts report hits
 * through decreaseStars. SternGUI and the tracking handler restart a round through
 * destroyAllStars, resetEinhorn and resetcollected.
 */
using UnityEngine;

public class SpawnStars : MonoBehaviour {

	public int amountOfStars; 
	public GameObject stern;
	public GameObject einhorn ;

	/// <summary>
	/// Stars spawned in the current round; resetstars stops spawning once this reaches 25.
	/// </summary>
	private int totalstars =0 ;
	private int collected = 0 ;
	private bool finished = false;
	private int spawnedstars = 0 ;
	private Vector3 einhornpos;
	private bool guishowd = false ;
	/// <summary>
	/// The unicorn's position at the first touch is stored once and restored by resetEinhorn.
	/// </summary>
	private bool firstclick = true;

	public int radiusTimesThousand = 6000 ;
	public float minSpawndistance = 0 ;

	// Use this for initialization
	void Start () {
		einhornpos = new Vector3(0,0,0);
		resetstars();
		
}
	
	// Update is called once per frame
	public void Update () {
		
		if(Input.touches.Length > 0 && (Input.touches[0].phase == TouchPhase.Moved || Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Ended )){

			if(firstclick) {
				einhornpos = einhorn.transform.position;
				firstclick = false;

			}
		}

		// After a reset sets collected to 0, the next frame clears finished and refills the stars.
		if(collected >= 25){
			finished = true ;
			
		}else{
			finished = false;
			resetstars();
		}
		
	}
	
	public void decreaseStars(){
		spawnedstars --;
		collected ++;
	
		
	}

	public void guiIsShown(){
		guishowd = true;
	}

	public void guiIsHidden(){
		guishowd = false;
	}

	public bool getfinished(){
		return finished;
	}
	
	public void resetcollected(){
		// Starting totalstars from the stars still alive keeps them under the 25 cap; with all 25
		// collected and none alive, both counts become 0 and the next Update spawns a fresh set.
		totalstars = spawnedstars;
		collected = 0 ;
		
	}
	
	public void destroyAllStars(){
		
		
		Transform[] transf = GetComponentsInChildren<Transform>();
		
		foreach (Transform child in transf) {
			
			// GetComponentsInChildren also returns the spawner's own transform, which the name
			// check skips.
			if(!child.gameObject.name.Equals(gameObject.name)) Destroy(child.gameObject);
		}

		
		
	}
	
	public void spawnStarAtRandomPosition(){
		// Offsets are drawn below radiusTimesThousand and divided by 25, so the default 6000 gives
		// up to about 240 units each way; x reuses the previous draw.
		int z = Random.Range (0, radiusTimesThousand);
		float tempAbstandX = 0f ;
		float tempAbstandZ = 0f ;
		Vector3 positionObjekt = new Vector3(0,0,0);

		// Repeats only while the star is closer than minSpawndistance on both x and z; being far
		// enough on either axis accepts it, and a distance of 0 never repeats.
		do {
		float PositionX =  z/25f; 
		z=Random.Range (0, radiusTimesThousand);
		float PositionZ =  z/25f;
		positionObjekt = gameObject.transform.position;
		int o = Random.Range (0,2);
		if(o == 0) positionObjekt.x = positionObjekt.x + PositionX ;
		else  positionObjekt.x = positionObjekt.x - PositionX ;
		o = Random.Range (0,2);
		if(o == 0) positionObjekt.z = positionObjekt.z + PositionZ ;
		else  positionObjekt.z = positionObjekt.z - PositionZ ;

		tempAbstandX = Mathf.Abs(Mathf.Max(einhorn.transform.position.x,positionObjekt.x ) - Mathf.Min(einhorn.transform.position.x,positionObjekt.x));
		tempAbstandZ = Mathf.Abs(Mathf.Max(einhorn.transform.position.z,positionObjekt.z ) - Mathf.Min(einhorn.transform.position.z,positionObjekt.z));

		

		}  while ( tempAbstandX < minSpawndistance && tempAbstandZ < minSpawndistance) ;


		GameObject sterninstance = Instantiate (stern, positionObjekt, Quaternion.identity) as GameObject;
		
		
		sterninstance.transform.localScale = new Vector3(40,40,40);
		
		sterninstance.transform.Find("SternModell").particleSystem.Emit(5);
		
		sterninstance.transform.Find("SternModell").renderer.enabled = true;
		
		sterninstance.transform.Find("SternModell").rigidbody.isKinematic = true;
		
		
			// Parenting under the spawner is what lets destroyAllStars and Sternkollision find the
			// star.
			sterninstance.transform.parent = gameObject.transform;
		
		spawnedstars ++ ; 
		totalstars ++ ;
		
	}
	
	public void resetEinhorn(){
		
		einhorn.transform.position = einhornpos ;
		einhorn.transform.rotation = Quaternion.identity ;
		
		
	}
	
	public void resetstars(){
		
		// While SternGUI has set guishowd, no stars spawn.
		if(!finished && ! guishowd){
			while (spawnedstars < amountOfStars) {
				if(totalstars < 25){
					spawnStarAtRandomPosition ();
				}else{
					break ;
				}
			}
		}
		
	}
	
	
}
