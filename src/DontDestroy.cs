/*
 * Marks its object to survive scene loads, then destroys it about 0.1 seconds after Awake.
 */
using UnityEngine;
using System.Collections;

public class DontDestroy : MonoBehaviour {

	void Awake () {
		
		DontDestroyOnLoad (this.transform.gameObject);
		StartCoroutine (DelayDestroy ());

	}

	IEnumerator DelayDestroy(){

		yield return new WaitForSeconds (0.1f);
		Destroy (gameObject);

	}
}
