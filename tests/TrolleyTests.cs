/*
 * Sets up a trolley in front of a running player and checks riding it, jumping with it, the launch
 * at a trail end and a trap hit under it.
 */
using UnityEngine;
using Xunit;

public class TrolleyTests : GameTest {

	// A trolley standing on EasyStart ahead of the player: a body resting on a solid box, a trigger
	// for the player, the seat and a GroundCheck at its wheels.
	static Rigidbody2D Trolley () {
		// The game is started and run before the trolley is made, then run again, after which the
		// player sits at the seat.
		Load ("AllLevels");
		Click ("Player", "StartGame");
		Host.Run (0.4f);
		GameObject trolley = Make ("Trolley", 8f, 0.5f, "Trolley");
		Rigidbody2D body = trolley.AddComponent<Rigidbody2D> ();
		body.gravityScale = 30f;
		Scenes.Box (trolley, 1.5f, 1f, false);
		Scenes.Box (trolley, 1.5f, 1f, true);
		Scenes.Child ("Seat", trolley, 0f, 1f, "TrolleyPosition");
		Scenes.Box (Scenes.Child ("Wheels", trolley, 0f, -0.5f, "Untagged", typeof (GroundCheck)), 1.4f, 0.2f, true);
		trolley.AddComponent<TrolleyController> ();
		Host.Run (0.4f);
		return body;
	}

	[Fact]
	public void ThePlayerRidesJumpsTheTrolleyAndIsLetOffAtTheEnd () {
		Rigidbody2D trolley = Trolley ();
		Transform player = Find ("Player").transform;
		Assert.Equal (player.position.x, Find ("Seat").transform.position.x);
		// Riding sets the trolley moving at 10 units per second, with the player at the seat's x.
		Assert.Equal (10f, trolley.velocity.x);

		// A jump lifts the trolley while the player stays at the seat height and the score stays
		// 0.
		Click ("Player", "JumpTrue");
		Click ("Player", "JumpFalse");
		Assert.True (trolley.velocity.y > 0f);
		Assert.Equal (Find ("Seat").transform.position.y, player.position.y);
		Assert.Equal ("0", Find<UnityEngine.UI.Text> ("Score").text);
		Host.Run (1f);

		// A TrolleyEnd box one unit ahead launches the player upward at gravity scale 15, which
		// returns to 30 with a speed of 10 a second later.
		Scenes.Box (Make ("TrailEnd", trolley.transform.position.x + 1f, 0.5f, "TrolleyEnd"), 1f, 1f, true);
		Host.Run (0.1f);
		Rigidbody2D body = player.GetComponent<Rigidbody2D> ();
		Assert.True (body.velocity.y > 0f);
		Assert.Equal (15f, body.gravityScale);
		Host.Run (1f);
		Assert.Equal (30f, body.gravityScale);
		Assert.Equal (10f, body.velocity.x);
	}

	[Fact]
	public void ATrapUnderTheTrolleyEndsTheRunAfterAMoment () {
		Rigidbody2D trolley = Trolley ();
		GameObject player = Find ("Player");
		Scenes.Box (Make ("Rock", trolley.transform.position.x + 1.5f, 0.25f, "Trap"), 0.5f, 0.5f, true);
		// The loss is recorded at once, but the player is removed only within the next 0.4
		// seconds.
		Host.Run (0.1f);
		Assert.Equal (1, Pref ("AChLoose"));
		Assert.True (player != null);
		Host.Run (0.4f);
		Gone (player);
		Assert.True (Find ("GameOver").activeSelf);
	}
}
