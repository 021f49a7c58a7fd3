/*
 * Keeps this object active at Start with roughly a 25 percent chance, deactivating it otherwise.
 */
using UnityEngine;

public class GoldRandom : MonoBehaviour {

	void Start () {

		float _random = Random.value;

		if (_random > 0.25) {

			this.gameObject.SetActive (false);

		}

	}

}
