using UnityEngine;
using System.Collections;

[System.Serializable]
public class TimeRewinder : MonoBehaviour {
	private ArrayList Movements = new ArrayList();
	private int MovementIndex;
	
	public bool rewinding;
	public float rewindDuration = 1f;
	public bool isRewinding;
	public bool rewindEnded;
	
	public GameObject rewindButtonUi;
	
	// Cast a ray in front of a character (for detecting ground)
	public RaycastHit hit;
	public float dist = 10.0f;
	public Vector3 dir;
	
	public bool grounded = true;
	
	public virtual void Update (){
		// Draw in front of a character ray in green
		Debug.DrawRay(transform.position, dir * dist, Color.green);
		
		// if detecting ground bellow player, then grounded = true;
		if (Physics.Raycast (transform.position, dir, out hit, dist)){
			// A hit on a collider not tagged "Ground" leaves grounded unchanged.
			if (hit.collider.tag == "Ground"){
				grounded = true;
			}
		}
		else {
			grounded = false;
		}
		
		// Pausing
		if (Time.timeScale != 0){		
			if (!rewinding){
				// Record Movements
				Movements.Add(transform.position);
				MovementIndex++;
			}
			
			// Keeps MovementIndex equal to Movements.Count, so Rewind always reads the newest
			// recorded position.
			if (MovementIndex > Movements.Count - 1){
				MovementIndex = Movements.Count;
			}
		}
		
		// Activating Rewind with "e" key
		if (Input.GetKey("e")){ 
			isRewinding = true;
		}
		
		if (isRewinding){
			// At 0.4 per second, the default duration of 1 allows about 2.5 seconds of rewind, and
			// it is not refilled here.
			rewindDuration -= 0.4f * Time.deltaTime; // reducing duration
			
			if (rewindDuration >= 0){
				rewinding = true;
				Rewind();
			}
			else{
				rewinding = false;
				isRewinding = false;
				rewindEnded = true;
			}
		}
	}

	
	public virtual void Rewind (){
		// The movement goes from the end to the beginning
		if (MovementIndex <= 0 || Movements.Count == 0){
			return;
		}
		// Each call moves to the last entry and removes it, which keeps the index equal to the
		// list count.
		MovementIndex--;
		transform.position = (Vector3)Movements[MovementIndex];
		Movements.RemoveAt(MovementIndex); // we remove a position frame by frame
	}
	
	public virtual void OnTriggerEnter (Collider other){
		// When player collide with the cube on starting position, he will have again full movement power 
		if (other.tag == "Begining"){   
			rewinding = false;
			isRewinding = false;
			rewindDuration = 1f;
		}
	}
	
	public virtual void RewindButtonUI (){
		// Unpauses the game so recording and the index check run again.
		Time.timeScale = 1f;
		
		isRewinding = true;
		rewindButtonUi.SetActive(false);
	}
}
