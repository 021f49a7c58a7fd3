/*
 * Sets grounded while this trigger overlaps a collider tagged "Platform"; exiting any platform
 * clears it.
 */
using UnityEngine;

public class GroundCheck : MonoBehaviour {

	public bool grounded;

	private void OnTriggerEnter2D(Collider2D col){

		if (col.tag == "Platform") {
			grounded = true;
		}

	}

	private void OnTriggerExit2D(Collider2D col){

		if (col.tag == "Platform") {
			grounded = false;
		}

	}


}
