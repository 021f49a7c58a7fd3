/*
 * Copies the assigned player Transform's position each frame and records in grounded whether this
 * trigger overlaps a collider tagged "Platform".
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour {

	/// <summary>
	/// Set in the Inspector; while it is null the object stays where it is.
	/// </summary>
	public Transform player;

	public bool grounded;

	private CubeCharacter _character;

	void Start(){
		
		GameObject _player = GameObject.FindGameObjectWithTag ("Player");
		_character = _player.GetComponent<CubeCharacter> ();

	}

	void Update () {

		if (player != null) {

			this.transform.position = player.position;

		} 

	}

	private void OnTriggerEnter2D(Collider2D col){

		if (col.tag == "Platform") {
			grounded = true;
		}

	}

	/// <summary>
	/// Leaving any one platform clears grounded, even if another platform trigger still overlaps.
	/// </summary>
	private void OnTriggerExit2D(Collider2D col){

		if (col.tag == "Platform") {
			grounded = false;
		}

	}

}
