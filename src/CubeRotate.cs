/*
 * Each Reset or Reset2 call lowers the target angle by 90 degrees. Update then turns toward that
 * angle by at most 5 degrees per frame, so a quarter turn takes at least 18 frames. Start makes
 * the Shield object a child of this one, so the shield turns with the cube.
 */
using UnityEngine;

public class CubeRotate : MonoBehaviour {
	public float decFloat;
	private Quaternion finalRotation;
	private Rigidbody2D _rigit;
	private Transform shield;
	// Use this for initialization
	void Start () {
		GameObject player = GameObject.Find ("Player");
		_rigit = player.GetComponent<Rigidbody2D> ();
		GameObject shieldGo = GameObject.Find ("Shield");
		shield = shieldGo.GetComponent<Transform> ();
		shield.transform.parent = this.gameObject.transform;
	}

	// Update is called once per frame
	void Update () {
		transform.rotation = Quaternion.RotateTowards (transform.rotation, finalRotation, 5f);
	
	}
		
	public void Reset () {
		decFloat = decFloat - 90f;
		finalRotation = Quaternion.Euler (0, 0, decFloat);
	}
	public void Reset2 () {
		decFloat = decFloat - 90f;
		finalRotation = Quaternion.Euler (0, 0, decFloat);
	}
}
