/*
 * Destroys this object at Start when the stored "LowestGraphics" value is 1.
 */
using UnityEngine;

public class LowestGraphics : MonoBehaviour {
	
	void Start () {

		int quality = PlayerPrefs.GetInt ("LowestGraphics");

		if (quality == 1) {

			Destroy (this.gameObject);

		}

	}

}
