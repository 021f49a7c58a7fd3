using UnityEngine;
using Xunit;

public class CameraTests : GameTest {

	[Fact]
	public void Camera2DSnapsToTheTargetsXAndEasesToItsY () {
		Load ("AllLevels");
		Transform camera = Find ("MainCamera").transform;
		Transform player = Find ("Player").transform;
		player.GetComponent<Rigidbody2D> ().isKinematic = true;
		player.position = new Vector3 (5f, 10f);
		Host.Frame ();
		Assert.Equal (player.position.x, camera.position.x);
		Assert.InRange (camera.position.y, 0.01f, 5f);
		Host.Run (3f);
		Assert.Equal (player.position.x, camera.position.x);
		Assert.Equal (player.position.y, camera.position.y, 1);
	}
}
