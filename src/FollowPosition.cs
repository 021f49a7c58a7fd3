/*
 * Keeps this object on the position of the object named "Player" each frame, ignoring collisions
 * between their box colliders, and destroys itself once the player is gone.
 */
using UnityEngine;

public class FollowPosition : MonoBehaviour {

	private Transform player;
	private BoxCollider2D _boxCol;

	void Start(){
		
		// Find returns null if no active object has this name, and the next line would then throw.
		GameObject _player = GameObject.Find("Player");
		player = _player.GetComponent<Transform>();
		_boxCol = _player.GetComponent<BoxCollider2D> ();

		Physics2D.IgnoreCollision (_boxCol, this.GetComponent<BoxCollider2D> ());

	}

	void Update () {

		if (player != null) {

			this.transform.position = player.position;

		} else {

			Destroy (this.gameObject);

		}
		
	}

}
