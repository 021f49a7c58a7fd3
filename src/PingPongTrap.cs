/*
 * Moves the object each frame along the chosen axis and reverses direction on entering a trigger
 * tagged "ChangeDirection".
 */
using UnityEngine;

public class PingPongTrap : MonoBehaviour {

	public enum moveDir { Vertical, Horizontal };
	public moveDir dirSelect;
	public float speed;

	void Update () {

		if (dirSelect == moveDir.Vertical) {
			float deltaPosition = Time.deltaTime * speed;
			transform.Translate (0, 0, deltaPosition);
		}

		else if (dirSelect == moveDir.Horizontal) {
			// Horizontal motion is opposite to speed's sign, so a positive speed starts toward
			// negative local x.
			float deltaPosition = Time.deltaTime * -speed;
			transform.Translate (deltaPosition, 0, 0);
		}
		
	}

	private void OnTriggerEnter2D(Collider2D col){

		if (col.tag == "ChangeDirection") {

			// A speed of 0 stays 0; otherwise the sign flips, e.g. -3 becomes 3.
			if (speed > 0) {
				speed = -speed;
			} else {
				speed = Mathf.Abs (-speed);
			}

		}
		
	}

}
