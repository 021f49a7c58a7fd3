/*
 * Controls the player. FixedUpdate drives it right at movingSpeed, and the UI jump button sets
 * jump requests that Update turns into upward impulses. Each jump also turns the cube through
 * CubeRotate, calls Score.ScoreIncrease and feeds achievement counters kept in PlayerPrefs, which
 * are reported to AchievementManager only while it is online. Power-up methods flip flags or
 * values that the jump and coin code read. Trigger contacts end the run through CanvasManager,
 * collect coins, or seat the player in a trolley; while seated, its position is copied from the
 * trolley each frame and jump presses go to TrolleyController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CubeCharacter : MonoBehaviour {

	bool startGame = false;
	bool shieldOn = false;
	bool gameStartButtonA = false;


	public CubeRotate _cubeRotate;
	public SoundManager _soundManager;
	AchievementManager _achievementManager;

	public CanvasManager _canvasManager;

	Score _score;

	//SPEED MOVE
	public bool isJumping = false;
	public float movingSpeed = 10f;

	Rigidbody2D _rigit;

	//JUMP
	public float jumpHeight = 70;
	/// <summary>
	/// A pending single jump, set by button input, trap bounces, JumpCollider and TrolleyEnd, and
	/// consumed by the next Update.
	/// </summary>
	bool jumpTouch = false;
	/// <summary>
	/// A pending jump on the double-jump path, which pushes with jumpForce instead of jumpHeight.
	/// </summary>
	bool jumpTouch2 = false;

	float rotateIncrease = 0f;

	GameObject tapToPlay;

	public GameObject deathParticles;

	//grounded
	FollowTarget _followTarget;

	/// <summary>
	/// Blocks new button jumps until ResetButtonA clears it 0.35 s later.
	/// </summary>
	bool buttonA = false;
	float movingSpeedSaved = 10f;
	float jumpForce = 70f;

	Animator _animator;
	public bool jumpButton = false;
	public GameObject shieldHitParticles;


	int achJumps;
	int achPlays;
	int achCoins;
	int achDiamonds;
	int achTreasure;
	int achLoose;
	/// <summary>
	/// Stays true while JumpsSave's 0.4 s window is open, so jumps inside that window are counted
	/// once.
	/// </summary>
	bool jumpsSave;

	//PowerUp
	bool doubleJump = false;
	/// <summary>
	/// Armed by a grounded jump in double-jump mode and spent by the single air jump that follows.
	/// </summary>
	bool canDoDoubleJump = false;
	bool doubleCoins = false;

	//Trolley
	Transform trolleyLocation;
	bool inTrolley = false;
	TrolleyController _trolleyController;
	GameObject trolleyGO;
	GameObject trolleyBase;


	//Jump Button
	public void JumpTrue () {
		// Update reads this held state every frame, so holding the button repeats jumps each time
		// buttonA clears. While in a trolley, the press is also passed on to the trolley.
		jumpButton = true;
		if (inTrolley == true) {
			_trolleyController.JumpTrue ();
		}
	}

	public void JumpFalse () {
		jumpButton = false;
		if (inTrolley == true) {
			_trolleyController.JumpFalse ();
		}
	}



	// Use this for initialization
	void Start () {

		GameObject follow = GameObject.Find ("FollowingPlayer");
		_followTarget = follow.GetComponent<FollowTarget> ();

		GameObject cubeCharacter = GameObject.FindGameObjectWithTag ("Cube");
		_cubeRotate = cubeCharacter.GetComponent<CubeRotate> ();

		GameObject scoreGO = GameObject.FindGameObjectWithTag ("Score");
		_score = scoreGO.GetComponent<Score> ();
		_rigit = GetComponent<Rigidbody2D> ();

		//Touch For Jump
		tapToPlay = GameObject.Find ("Tap to start");
		// Setting this at once means the player starts running in the first physics step.
		startGame = true;

		GameObject achievementManager = GameObject.Find ("AchievementManager");
		_achievementManager = achievementManager.GetComponent<AchievementManager> ();
	}

	// Update is called once per frame
	void Update () {
		if (inTrolley == true) {
			// Pins the player to the trolley seat each frame. Mass and gravity were set to zero on
			// entry, so physics does not pull against this.
			transform.position = trolleyLocation.position;
		}

		//START TOUCHING
		if (jumpTouch == true) {
			// Zeroing the vertical velocity first gives every jump the same height, whether the
			// player was rising or falling.
			Vector2 jumpVelocity = _rigit.velocity;
			jumpVelocity.y = 0;
			_rigit.velocity = jumpVelocity;
			_rigit.AddForce (Vector2.up * jumpHeight, ForceMode2D.Impulse);
			_cubeRotate.Reset ();
			jumpTouch = false;
			_score.ScoreIncrease ();
			_soundManager.JumpSound ();
			// Only the first jump in each 0.4 s window is counted for achievements.
			if (jumpsSave == false) {
				StartCoroutine (JumpsSave ());
				jumpsSave = true;
			}
		}



		//IF IN DOUBLE JUMP GAMPLAY
		if (jumpTouch2 == true) {
			Vector2 jumpVelocity = _rigit.velocity;
			jumpVelocity.y = 0;
			_rigit.velocity = jumpVelocity;
			// The double jump uses jumpForce, so GravityMod's lower jumpHeight does not apply to
			// it.
			_rigit.AddForce (Vector2.up * jumpForce, ForceMode2D.Impulse);
			_cubeRotate.Reset2 ();
			jumpTouch2 = false;
			_score.ScoreIncrease ();
			if (jumpsSave == false) {
				StartCoroutine (JumpsSave ());
				jumpsSave = true;
			}
		}

		// Button jumps are ignored while buttonA is set and while in a trolley. In normal mode
		// only a grounded player can jump. Example in double-jump mode: a press on the ground
		// jumps and arms canDoDoubleJump, a second press in mid-air after 0.35 s jumps again, and
		// a third press in the air does nothing until the player lands.
		if (jumpButton == true && buttonA == false && inTrolley == false) {
			if (doubleJump == false) {
				if (_followTarget.grounded == true) {
					jumpTouch = true;
					buttonA = true;
					StartCoroutine (ResetButtonA ());
				}
			} else if (doubleJump == true) {
				if (_followTarget.grounded == true) {
					jumpTouch2 = true;
					buttonA = true;
 					canDoDoubleJump = true;
					StartCoroutine (ResetButtonA ());
				} else if (canDoDoubleJump == true) {
					canDoDoubleJump = false;
					jumpTouch2 = true;
					buttonA = true;
					StartCoroutine (ResetButtonA ());
				}
			}
		}
	}

	//Speed Start
	void FixedUpdate () {
		// Keeps the vertical velocity but forces the horizontal speed every physics step. This is
		// skipped in a trolley, because Update places the player directly.
		if (startGame == true && inTrolley == false) {
			_rigit.velocity = new Vector2 (movingSpeed, _rigit.velocity.y);
		}

	}

	//functions
	public void StartGame() {
		// Starts a run: hides the tap prompt, resets the speed to 10 and adds one to the play
		// counter.
		_soundManager.GameStarted ();
		//ENABLE SCORE
		_canvasManager.GameStart();

		tapToPlay.SetActive (false);
		movingSpeed = 10f;

		//Achievements Controller
		achPlays = PlayerPrefs.GetInt ("AchPlays");
		achPlays++;
		PlayerPrefs.SetInt ("AchPlays", achPlays);
		if (_achievementManager.isConnectedToInternet == true) {
			_achievementManager.AchivementPlays ();
		}

	}

	//Power Ups
	public void SpeedInc () {
		// Adds 0.25 while the speed is at most 15, so starting from 10 it stops at 15.25 after 21
		// pickups. Pickups in a trolley are ignored.
		if (movingSpeed <= 15 && inTrolley == false) {
			movingSpeed = movingSpeed + 0.25f;
			movingSpeedSaved = movingSpeedSaved + 0.25f;
		}
	}


	//Triggers Check
	void OnTriggerEnter2D (Collider2D col) {
		// Death ends the run: the game-over UI, particles, stopped music and one more loss on the
		// counter, after which the player object is destroyed.
		if (col.tag == "DeathTrigger") {
			_canvasManager.ShowGameover ();
			Instantiate (deathParticles, transform.position, Quaternion.identity);
			_soundManager.MusicStop ();
			achLoose = PlayerPrefs.GetInt ("AChLoose");
			achLoose++;
			PlayerPrefs.SetInt ("AChLoose", achLoose);
			if (_achievementManager.isConnectedToInternet == true) {
				_achievementManager.AchivementLoose ();
			}
			Destroy (this.gameObject);
		}

		// With the shield on, a trap bounces the player as a jump instead of killing it, and the
		// shield stays on.
		if (col.tag == "Trap" && shieldOn == true) {
			jumpTouch = true;
			buttonA = true;
			StartCoroutine (ResetButtonA ());
			Instantiate (shieldHitParticles, transform.position, Quaternion.identity);
			_soundManager.ShieldHit ();
		} else if (col.tag == "Trap" && shieldOn == false) {
			_canvasManager.ShowGameover ();
			Instantiate (deathParticles, transform.position, Quaternion.identity);
			_soundManager.MusicStop ();
			achLoose = PlayerPrefs.GetInt ("AChLoose");
			achLoose++;
			PlayerPrefs.SetInt ("AChLoose", achLoose);
			Destroy (this.gameObject);
		}


		//Collectables
		if (col.tag == "Coin") {
			// Double coins awards two coins and adds 2 to the coin achievement counter instead of
			// 1.
			if (doubleCoins == true) {
				_score.CoinsIncrease ();
				_score.CoinsIncrease ();
				//Achievemnts Controller
				achCoins = PlayerPrefs.GetInt ("AchCoins");
				achCoins = achCoins + 2;
				PlayerPrefs.SetInt ("AchCoins", achCoins);
				_soundManager.CoinSound ();
				if (_achievementManager.isConnectedToInternet == true) {
					_achievementManager.AchivementCoins ();
				}
			} else {
				_score.CoinsIncrease ();
				//Achievemnts Controller
				achCoins = PlayerPrefs.GetInt ("AchCoins");
				achCoins = achCoins +1;
				PlayerPrefs.SetInt ("AchCoins", achCoins);
				_soundManager.CoinSound ();
				if (_achievementManager.isConnectedToInternet == true) {
					_achievementManager.AchivementCoins ();
				}
			}
		}

		//In Trolley
		if (col.tag == "Trolley") {
			// Entering a trolley finds the seat and its controller by tag, then sets mass and
			// gravity to zero so the position pinned in Update is not pulled away.
			inTrolley = true;
			trolleyGO = GameObject.FindGameObjectWithTag ("TrolleyPosition");
			trolleyLocation = trolleyGO.GetComponent <Transform>();
			trolleyBase = GameObject.FindGameObjectWithTag ("Trolley");
			_trolleyController = trolleyBase.GetComponent<TrolleyController>();
			_rigit.mass = 0;
			_rigit.gravityScale = 0;
			_rigit.collisionDetectionMode = CollisionDetectionMode2D.Discrete;

		}
		//Jump Trolley
		if (col.tag == "JumpCollider") {
			// A jump collider queues a single jump; the jumpTouch branch in Update checks neither
			// inTrolley nor buttonA.
			jumpTouch = true;
		}
	}

	/// <summary>
	/// A debounce timer shared by all button jumps and trap bounces.
	/// </summary>
	IEnumerator ResetButtonA () {
		yield return new WaitForSeconds (0.35f);
		buttonA = false;
	}

	/// <summary>
	/// Repeats Start's lookups after 0.1 s, except the AchievementManager lookup.
	/// </summary>
	IEnumerator DelaySearch () {
		yield return new WaitForSeconds (0.1f);
		GameObject follow = GameObject.Find ("FollowingPlayer");
		_followTarget = follow.GetComponent<FollowTarget> ();

		GameObject cubeCharacter = GameObject.FindGameObjectWithTag ("Cube");
		_cubeRotate = cubeCharacter.GetComponent<CubeRotate> ();

		GameObject scoreGO = GameObject.FindGameObjectWithTag ("Score");
		_score = scoreGO.GetComponent<Score> ();
		_rigit = GetComponent<Rigidbody2D> ();

		//Touch For Jump
		tapToPlay = GameObject.Find ("Tap to start");
		startGame = true;
	}

	//Power Ups Activation
	public void DoubleJump () {
		// Each call flips the mode, and the power-up sound plays only when the mode turns on.
		if (doubleJump == true) {
			doubleJump = false;
		} else if (doubleJump == false) {
			doubleJump = true;
			_soundManager.PowerUpSound ();
		}
	}
	public void GravityMod () {
		// Toggles between 70 and 45. Any other jumpHeight set in the inspector matches neither
		// branch and stays as it is.
		if (jumpHeight == 70) {
			jumpHeight = 45;
			_soundManager.PowerUpSound ();
		} else if (jumpHeight == 45) {
			jumpHeight = 70;
		}
	}
	public void ShieldActivated () {
		if (shieldOn == true) {
			shieldOn = false;
			_soundManager.ShieldOff ();
		} else if (shieldOn == false) {
			shieldOn = true;
			_soundManager.ShieldOn ();
		}
	}
	public void DoubleCoins () {
		if (doubleCoins == true) {
			doubleCoins = false;
		} else if (doubleCoins == false) {
			doubleCoins = true;
			_soundManager.PowerUpSound ();
		}
	}
	public void ScoreInc () {
		_score.ScorePowerUp ();
		_soundManager.PowerUpSound ();
	}
	public void DiamondInc () {
		_score.DiamondsIncrease ();
		achDiamonds = PlayerPrefs.GetInt ("AchDiamonds");
		achDiamonds++;
		PlayerPrefs.SetInt ("AchDiamonds", achDiamonds);
		_soundManager.PowerUpSound ();
		if (_achievementManager.isConnectedToInternet == true) {
			_achievementManager.AchivementDiamonds ();
		}
	}
	/// <summary>
	/// Adds 500 coins, 2 diamonds and one treasure to the achievement counters, and reports all
	/// three while online.
	/// </summary>
	public void Chest () {
		_score.Chest ();
		achCoins = PlayerPrefs.GetInt ("AchCoins");
		achCoins = achCoins + 500;
		PlayerPrefs.SetInt ("AchCoins", achCoins);
		achDiamonds = PlayerPrefs.GetInt ("AchDiamonds");
		achDiamonds = achDiamonds + 2;
		PlayerPrefs.SetInt ("AchDiamonds", achDiamonds);
		achTreasure = PlayerPrefs.GetInt ("AchTreasure");
		achTreasure++;
		PlayerPrefs.SetInt ("AchTreasure", achTreasure);
		_soundManager.PowerUpSound ();
		if (_achievementManager.isConnectedToInternet == true) {
			_achievementManager.AchivementCoins ();
			_achievementManager.AchivementDiamonds ();
			_achievementManager.AchivementChest ();
		}
	}


	//Trolley
	public void TrolleyCrash () {
		// Acts only while riding, so later calls are ignored. It restores normal physics with
		// gravity 30, counts a loss, and lets the player fall for 0.4 s before DeathDelay ends the
		// run.
		if (inTrolley == true) {
			inTrolley = false;
			_rigit.mass = 1;
			_rigit.gravityScale = 30;
			_rigit.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
			_soundManager.MusicStop ();
			achLoose = PlayerPrefs.GetInt ("AChLoose");
			achLoose++;
			PlayerPrefs.SetInt ("AChLoose", achLoose);
			StartCoroutine (DeathDelay ());
		}

	}
	public void TrolleyEnd () {
		// Leaving the trolley restores physics at gravity 15 and queues an automatic jump.
		// TrolleyEndDelay then raises gravity to 30 after 1 s.
		if (inTrolley == true) {
			inTrolley = false;
			_rigit.mass = 1;
			_rigit.gravityScale = 15;
			_rigit.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
			jumpTouch = true;
			trolleyGO = null;
			trolleyLocation = null;
			trolleyBase = null;
			_trolleyController = null;
			StartCoroutine (TrolleyEndDelay ());
		} 
	}

	IEnumerator TrolleyEndDelay () {
		yield return new WaitForSeconds (1f);
		_rigit.gravityScale = 30;
	}


	//COOLDOWNS
	IEnumerator JumpsSave () {
		// Counts and reports the jump at once, then keeps the window closed for 0.4 s before
		// clearing jumpsSave.
		achJumps = PlayerPrefs.GetInt ("AchJumps");//Achievements Controller
		achJumps++;
		PlayerPrefs.SetInt ("AchJumps", achJumps);
		if (_achievementManager.isConnectedToInternet == true) {
			_achievementManager.AchivementJumps ();//Achievements Controller
		}
		yield return new WaitForSeconds (0.4f);
		jumpsSave = false;
	}

	IEnumerator DeathDelay () {
		yield return new WaitForSeconds (0.4f);
		Instantiate (deathParticles, transform.position, Quaternion.identity);
		_canvasManager.ShowGameover ();
		Destroy (this.gameObject);
	}

}
