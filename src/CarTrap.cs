/*
 * Once a Player-tagged collider enters its trigger, the car moves 8 units per second along its
 * local negative x. It stops when its body's upward velocity reaches 0.2.
 */
using UnityEngine;

public class CarTrap : MonoBehaviour {
	bool startCar;
	Rigidbody2D _rigit;

	// Use this for initialization
	void Start () {
		_rigit = GetComponent<Rigidbody2D> ();
	}

	void Update () {
		if (startCar == true) {
			this.transform.Translate (Time.deltaTime * -8.0f,0.0f,0.0f);
			if (_rigit.velocity.y >= 0.2) {
				startCar = false;
			}
		}
	}


	void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Player") {
			startCar = true;
		}
	}
}
