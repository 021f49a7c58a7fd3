/*
 * Destroys its own GameObject duration seconds after Start, counted in scaled time, so a paused
 * game delays it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyDelay : MonoBehaviour {

	public float duration;
	// Use this for initialization
	void Start () {
		StartCoroutine (DestroyObject ());
	}
	
	IEnumerator DestroyObject () {
		yield return new WaitForSeconds(duration);  
		Destroy (this.gameObject);
	}
}
