/*
 * When an object tagged Player enters its trigger, the body waits half a second and then stops
 * being kinematic, so 2D physics drops it.
 */
using UnityEngine;
using System.Collections;

public class MayanCube : MonoBehaviour {

	private Rigidbody2D _rigit;

	// Use this for initialization
	void Start () {
		_rigit = GetComponent<Rigidbody2D>();
	}
	
	void OnTriggerEnter2D(Collider2D col) {
		if(col.tag == "Player"){
			StartCoroutine(DropCube());
		}


	}

	IEnumerator DropCube () {
		
		yield return new WaitForSeconds(0.5f);
		_rigit.isKinematic = false;

	}
}
