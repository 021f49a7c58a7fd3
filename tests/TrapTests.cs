/*
 * Builds trap objects either inside the full level or on an empty stage and checks how each one
 * reacts to the player. The cases are run-ending hits and the shield's bounce, a car that moves
 * off, a cube that drops after a delay, an exit that removes its platform, a mover that reverses
 * at a marker and a spinner.
 */
using UnityEngine;
using Xunit;

public class TrapTests : GameTest {

	/// <summary>
	/// Each trap is an object tagged with its kind and given a 1 by 1 trigger box.
	/// </summary>
	static GameObject Trap (Vector3 at, string tag = "Trap") {
		GameObject trap = Make (tag, at.x, at.y, tag);
		Scenes.Box (trap, 1f, 1f, true);
		return trap;
	}

	/// <summary>
	/// Checks each sign of a lost run, then that the death particles are gone within 1.1 seconds.
	/// </summary>
	static void AssertRunEnded (GameObject player) {
		Assert.True (Find ("GameOver").activeSelf);
		Assert.False (Find<SoundManager> ("SoundManager").music.isPlaying);
		Assert.Equal (1, Pref ("AChLoose"));
		Gone (player);
		Assert.NotNull (Find ("DeathParticles(Clone)"));
		Host.Run (1.1f);
		Assert.Null (Find ("DeathParticles(Clone)"));
	}

	[Fact]
	public void ATrapEndsTheRunUnlessTheShieldTurnsItIntoAJump () {
		Load ("AllLevels");
		// The track is laid first: a section's PowerBox looks the player up when it starts.
		Host.Run (0.4f);
		Click ("Player", "StartGame");
		GameObject player = Find ("Player");
		player.GetComponent<CubeCharacter> ().ShieldActivated ();
		// With the shield active, a trap one unit ahead makes the player bounce upward, play
		// ShieldHit and survive.
		Trap (player.transform.position + new Vector3 (1f, 0f));
		Host.Run (0.12f);
		Assert.True (player.GetComponent<Rigidbody2D> ().velocity.y > 0f);
		Assert.Equal (1, Count ("Sound ShieldHit"));
		Assert.NotNull (Find ("ShieldHitParticles(Clone)"));
		Assert.True (player != null);

		player.GetComponent<CubeCharacter> ().ShieldActivated ();
		// A trap placed right on the player ends the run even after another ShieldActivated call.
		Trap (player.transform.position);
		Host.Run (0.05f);
		AssertRunEnded (player);
	}

	[Fact]
	public void FallingIntoTheDeathTriggerEndsTheRun () {
		Load ("AllLevels");
		// The track is laid first: a section's PowerBox looks the player up when it starts.
		Host.Run (0.4f);
		Click ("Player", "StartGame");
		GameObject player = Find ("Player");
		player.transform.position = Find ("DeathTrigger").transform.position;
		Host.Run (0.05f);
		AssertRunEnded (player);
		Assert.Equal (1, Count ("Sound LooseSound"));
	}

	[Fact]
	public void TrapsMoveTurnFallAndRemoveTheirPlatform () {
		Host.Reset ();
		GameObject player = Make ("Player", 0f, 0f, "Player");
		// The player is kinematic with a solid box, so it stays wherever the test moves it.
		player.AddComponent<Rigidbody2D> ().isKinematic = true;
		Scenes.Box (player, 1f, 1f, false);

		GameObject car = Trap (new Vector3 (5f, 0f), "Car");
		car.AddComponent<Rigidbody2D> ().isKinematic = true;
		car.AddComponent<CarTrap> ();
		GameObject mayan = Trap (new Vector3 (5f, 3f), "Mayan");
		mayan.AddComponent<Rigidbody2D> ().isKinematic = true;
		mayan.AddComponent<MayanCube> ();
		GameObject platform = Make ("Platform", 5f, -3f);
		GameObject exit = Trap (new Vector3 (5f, -3f), "Exit");
		exit.transform.parent = platform.transform;
		exit.AddComponent<ExitPlatform> ().parent = platform;
		Host.Run (0.5f);
		// With the player at x 0, the car has not moved.
		Assert.Equal (5f, car.transform.position.x);

		player.transform.position = new Vector3 (5f, 0f);
		Host.Run (0.5f);
		// Once the player stands on it, the car covers 3.5 to 4.5 units toward negative x within
		// half a second.
		Assert.InRange (car.transform.position.x, 0.5f, 1.5f);
		player.transform.position = new Vector3 (5f, 3f);
		Host.Run (0.4f);
		// The Mayan cube holds still for at least 0.4 seconds and has dropped by 0.7 seconds.
		Assert.Equal (3f, mayan.transform.position.y);
		Host.Run (0.3f);
		Assert.True (mayan.transform.position.y < 3f);
		player.transform.position = new Vector3 (5f, -3f);
		Host.Run (0.05f);
		// Touching the exit removes its parent platform within 0.05 seconds.
		Gone (platform);

		GameObject pingPong = Trap (new Vector3 (0f, 10f), "PingPong");
		pingPong.AddComponent<Rigidbody2D> ().isKinematic = true;
		PingPongTrap moving = pingPong.AddComponent<PingPongTrap> ();
		moving.dirSelect = PingPongTrap.moveDir.Horizontal;
		moving.speed = 4f;
		Trap (new Vector3 (-3f, 10f), "ChangeDirection");
		Host.Run (0.5f);
		// A speed of 4 moves the trap toward negative x: 0 minus 4 times 0.5 gives -2, checked to
		// two decimals.
		Assert.Equal (-2f, pingPong.transform.position.x, 2);
		Host.Run (0.5f);
		// Reaching the ChangeDirection marker at x -3 flips the sign of the speed, and x then
		// grows again.
		Assert.True (moving.speed < 0f);
		float turned = pingPong.transform.position.x;
		Host.Run (0.5f);
		Assert.True (pingPong.transform.position.x > turned);

		RotateDirection spinner = Make ("Spinner", 0f, 0f, "Untagged", typeof (RotateDirection)).GetComponent<RotateDirection> ();
		spinner.speed = 90f;
		Host.Run (1f);
		// A speed of 90 for one second turns the spinner to -90 degrees about y.
		Assert.Equal (0f, Quaternion.Angle (spinner.transform.rotation, Quaternion.Euler (0f, -90f, 0f)), 0);
	}
}
