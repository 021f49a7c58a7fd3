/*
 * Calls ChangeColor on the main camera's CameraColors each time a Player-tagged collider enters
 * this trigger.
 */
using UnityEngine;

public class ChangeColorCamera : MonoBehaviour {

	CameraColors _cameraColors;

	// Use this for initialization
	void Start () {
		GameObject mainCamera = GameObject.FindGameObjectWithTag ("MainCamera");
		_cameraColors = mainCamera.GetComponent<CameraColors> ();
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Player") {
			_cameraColors.ChangeColor ();
		}
	}
}
