/*
 * Sits on the player: entering a trigger tagged "ColorChange" picks a new start platform through
 * ManagerPlatforms and raises the character's speed.
 */
using UnityEngine;

public class PlatformCounter : MonoBehaviour {

	private ManagerPlatforms _platformmanager;
	private CubeCharacter _cubeCharacter;

	void Start(){

		_cubeCharacter = this.GetComponent<CubeCharacter> ();
		// FindGameObjectWithTag returns null when no active object has this tag, and the next line
		// would then throw.
		GameObject _platform = GameObject.FindGameObjectWithTag ("ManagerPlatform");
		_platformmanager = _platform.GetComponent<ManagerPlatforms> ();

	}

	private void OnTriggerEnter2D(Collider2D col){

		if (col.tag == "ColorChange") {

			_platformmanager.ResetCount ();
			_cubeCharacter.SpeedInc ();

		}

	}

}
