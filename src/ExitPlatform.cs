/*
 * Destroys the assigned parent object when a collider tagged "Player" enters this trigger.
 */
using UnityEngine;

public class ExitPlatform : MonoBehaviour {

	public GameObject parent;

	private void OnTriggerEnter2D(Collider2D col){

		if (col.tag == "Player") {

			Destroy (parent);

		}

	}

}
