/*
 * When GameStarted is called, waits 1.5 seconds and then destroys every object listed in
 * objectsToDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyStart : MonoBehaviour {
	
	public GameObject[] objectsToDestroy;

	public void GameStarted () {
		StartCoroutine (StartDestroy ());
	}

	IEnumerator StartDestroy () {
		yield return new WaitForSeconds (1.5f);
		for (int i = 0; i < objectsToDestroy.Length; i ++) {
			Destroy (objectsToDestroy[i]);
		}
	}
}
