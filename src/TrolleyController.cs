using UnityEngine;

/// <summary>
/// The trolley the player rides. It stands until the player enters its trigger, then rolls right;
/// the player's jump button jumps it while on a platform, and a trap or the trail's end hands the
/// player back to CubeCharacter.
/// </summary>
public class TrolleyController : MonoBehaviour {

	public float movingSpeed = 10f;
	public float jumpHeight = 70f;

	bool rolling = false;
	bool jumpButton = false;

	Rigidbody2D _rigit;
	GroundCheck _groundCheck;
	CubeCharacter _cubeCharacter;

	void Start () {
		_rigit = GetComponent<Rigidbody2D> ();
		_groundCheck = GetComponentInChildren<GroundCheck> ();
	}

	//Jump Button
	public void JumpTrue () {
		jumpButton = true;
	}

	public void JumpFalse () {
		jumpButton = false;
	}

	void FixedUpdate () {
		if (rolling == true) {
			// Speed is forced each physics step, as CubeCharacter does for the player.
			_rigit.velocity = new Vector2 (movingSpeed, _rigit.velocity.y);
		}

		// One jump per press, only from a platform.
		if (jumpButton == true && _groundCheck.grounded == true) {
			jumpButton = false;
			Vector2 jumpVelocity = _rigit.velocity;
			jumpVelocity.y = 0;
			_rigit.velocity = jumpVelocity;
			_rigit.AddForce (Vector2.up * jumpHeight, ForceMode2D.Impulse);
		}
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Player") {
			_cubeCharacter = col.GetComponent<CubeCharacter> ();
			rolling = true;
		}

		if (col.tag == "Trap" && _cubeCharacter != null) {
			_cubeCharacter.TrolleyCrash ();
		}

		if (col.tag == "TrolleyEnd" && _cubeCharacter != null) {
			_cubeCharacter.TrolleyEnd ();
			// The trolley stops at the trail's end; the player goes on alone.
			rolling = false;
			_rigit.velocity = new Vector2 (0f, _rigit.velocity.y);
		}
	}
}
