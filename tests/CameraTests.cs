/*
 * Loads the level and checks the cameras. The 2D camera's x jumps to the player while its y eases
 * in, and the pivot switches between angled and flat on the c key or a power-up. A colour gate
 * fades the background, and followers track the player until it is destroyed.
 */
using UnityEngine;
using Xunit;

public class CameraTests : GameTest {

	[Fact]
	public void Camera2DSnapsToTheTargetsXAndEasesToItsY () {
		Load ("AllLevels");
		Transform camera = Find ("MainCamera").transform;
		Transform player = Find ("Player").transform;
		// Kinematic keeps the stub's gravity and landing from moving the player off the point set
		// below.
		player.GetComponent<Rigidbody2D> ().isKinematic = true;
		player.position = new Vector3 (5f, 10f);
		Host.Frame ();
		Assert.Equal (player.position.x, camera.position.x);
		// After one frame the y has moved toward 10 but not reached it; three seconds later it
		// matches to one decimal.
		Assert.InRange (camera.position.y, 0.01f, 5f);
		Host.Run (3f);
		Assert.Equal (player.position.x, camera.position.x);
		Assert.Equal (player.position.y, camera.position.y, 1);
	}

	[Fact]
	public void TheCameraPivotTurnsBetweenAngledAndFlat () {
		Load ("AllLevels");
		Transform pivot = Find ("CameraPoint").transform;
		Quaternion angled = pivot.rotation;
		Host.Hold ("c");
		Host.Run (0.1f);
		Assert.Equal (0f, Quaternion.Angle (pivot.rotation, Quaternion.identity), 1);
		// Releasing and pressing c again turns the pivot back to its starting angle within one
		// frame; power 1 then flattens it.
		Host.Release ("c");
		Host.Hold ("c");
		Host.Frame ();
		Assert.Equal (0f, Quaternion.Angle (pivot.rotation, angled), 1);
		Find<Powerups> ("Player").PowerActivated (1);
		Host.Frame ();
		Assert.Equal (0f, Quaternion.Angle (pivot.rotation, Quaternion.identity), 1);
	}

	[Fact]
	public void PassingAGateFadesTheBackgroundToANewColour () {
		Load ("AllLevels");
		Host.Run (0.4f);
		CameraColors colors = Find<CameraColors> ("MainCamera");
		Camera camera = Find<Camera> ("MainCamera");
		Assert.Equal (CameraClearFlags.SolidColor, camera.clearFlags);
		// With a one-second fade, half a second after the gate is put on the player the blue part
		// is near the middle, and after 1.1 s it is fully blue.
		colors.timeTakenDuringLerp = 1f;
		Find ("ColorChange").transform.position = Find ("Player").transform.position;
		Host.Run (0.5f);
		Assert.Equal (Color.red, colors.currentColor);
		Assert.Equal (Color.blue, colors.newColor);
		Assert.InRange (camera.backgroundColor.b, 0.3f, 0.7f);
		Host.Run (0.6f);
		Assert.Equal (Color.blue, camera.backgroundColor);
	}

	// Every one of the sixteen colours can be picked, color15 too.
	[Fact]
	public void AnyOfTheSixteenColoursCanBePicked () {
		CameraColors colors = Make ("MainCamera", 0f, 0f, "MainCamera", typeof (Camera), typeof (CameraColors)).GetComponent<CameraColors> ();
		colors.camera = colors.GetComponent<Camera> ();
		colors.color15 = Color.green;
		bool picked = false;
		// The seed set in GameTest makes these 200 picks the same on every run.
		for (int i = 0; i < 200; i++) {
			colors.ChangeColor ();
			picked |= colors.newColor.Equals (Color.green);
		}
		Assert.True (picked);
	}

	[Fact]
	public void FollowersKeepToThePlayerUntilItIsGone () {
		Load ("AllLevels");
		GameObject player = Find ("Player");
		GameObject follower = Make ("Follower", 0f, 0f);
		Scenes.Box (follower, 1f, 1f, true);
		follower.AddComponent<FollowPosition> ();
		Host.Run (0.4f);
		Assert.Equal (player.transform.position.x, follower.transform.position.x);
		Assert.Equal (player.transform.position.x, Find ("FollowingPlayer").transform.position.x);
		Object.Destroy (player);
		Host.Frame ();
		Host.Frame ();
		Gone (follower);
		Assert.NotNull (Find ("FollowingPlayer"));
	}
}
