/*
 * Builds bare spawners next to a PlatformManager and checks which piece each one places and how it
 * moves the manager's counters, telling pieces apart by clone names. Theme and trolley spawners
 * place their pieces until the level reaches a set value. At that value they place a Start piece
 * and set the level to 99, after which nothing more appears. The easy spawners do the same against
 * platformRange.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The spawners load prefabs that this test leaves unregistered, so each piece is a blank placeholder.
public class SpawnerTests : GameTest {

	public SpawnerTests () : base (false) {
	}

	/// <summary>
	/// Placed pieces are told apart from setup objects by the "(Clone)" suffix on their names.
	/// </summary>
	static string[] Spawned () => UnityEngine.Object.FindObjectsOfType<Transform> ().Select (t => t.name).Where (n => n.EndsWith ("(Clone)")).ToArray ();

	static void Spawner (Type type) {
		GameObject spawner = Make (type.Name, 0f, 0f, "Untagged", type);
		// The public positions field is set by reflection to a single point at x 20, so each
		// spawner places its piece at that spot.
		type.GetField ("positions").SetValue (spawner.GetComponent<MonoBehaviour> (), new[] { Make ("Point", 20f, 0f).transform });
	}

	[Theory]
	[InlineData (typeof (InstatiateBricks), "PlatformBricks", 10)]
	[InlineData (typeof (InstatiateCastle), "PlatformCastle", 8)]
	[InlineData (typeof (InstatiateChess), "PlatformChess", 8)]
	[InlineData (typeof (InstatiateColors), "PlatformColors", 10)]
	[InlineData (typeof (InstatiateCream), "PlatformCream", 8)]
	[InlineData (typeof (InstatiateDesert), "PlatformDesert", 10)]
	[InlineData (typeof (InstatiateFly), "PlatformFlying", 10)]
	[InlineData (typeof (InstatiateForest), "PlatformForest", 8)]
	[InlineData (typeof (InstatiateLava), "PlatformLava", 8)]
	[InlineData (typeof (InstatiateMaya), "PlatformMaya", 10)]
	[InlineData (typeof (InstatiateRoad), "PlatformRoad", 8)]
	public void ThemeSpawnersPlaceOnePieceThenAThemeStartThenStop (Type type, string piece, int pieces) {
		PlatformManager manager = Make ("PlatformManager", 0f, 0f, "PlatformManager", typeof (PlatformManager)).GetComponent<PlatformManager> ();
		Spawner (type);
		// At the starting level one piece appears and the level becomes 1; with 8 pieces, the
		// pattern accepts the digits 0 to 7.
		Host.Run (3f);
		string[] spawned = Spawned ();
		Assert.Single (spawned);
		Assert.Matches ("^" + piece + "[0-" + (pieces - 1) + @"]\(Clone\)$", spawned[0]);
		Assert.Equal (20f, GameObject.Find (spawned[0]).transform.position.x);
		Assert.Equal (1, manager.platformLevel);

		// At level 10 the spawner places a Start piece and sets the level to 99, and a further
		// spawner at 99 adds nothing.
		manager.platformLevel = 10;
		Spawner (type);
		Host.Run (1.2f);
		Assert.EndsWith ("Start(Clone)", Spawned ()[1]);
		Assert.Equal (99, manager.platformLevel);
		Spawner (type);
		Host.Run (1.2f);
		Assert.Equal (2, Spawned ().Length);
	}

	[Fact]
	public void TheTrailSpawnerEndsWithItsEndPieceAndTheTrolleySpawnerPlacesATrolley () {
		PlatformManager manager = Make ("PlatformManager", 0f, 0f, "PlatformManager", typeof (PlatformManager)).GetComponent<PlatformManager> ();
		// At level 8 the first two spawners place a trail piece and then its end piece, and the
		// third places a Start piece.
		manager.platformLevel = 8;
		Spawner (typeof (InstatiateTrolley));
		Spawner (typeof (InstatiateTrolley));
		Host.Run (1.2f);
		Host.Run (1.2f);
		string[] spawned = Spawned ();
		Assert.StartsWith ("PlatformTrail", spawned[0]);
		Assert.Equal ("PlatformTrailEnd(Clone)", spawned[1]);
		Spawner (typeof (InstatiateTrolley));
		Host.Run (1.2f);
		Assert.EndsWith ("Start(Clone)", Spawned ()[2]);
		Assert.Equal (99, manager.platformLevel);

		// The rails component places a trolley within one frame.
		Make ("Rails", 0f, 0f, "Untagged", typeof (TrolleyInstatiate));
		Host.Frame ();
		Assert.Contains ("Trolley(Clone)", Spawned ());
	}

	[Fact]
	public void EasySpawnersCountTheRangeUpToTheirEnd () {
		PlatformManager manager = Make ("PlatformManager", 0f, 0f, "PlatformManager", typeof (PlatformManager)).GetComponent<PlatformManager> ();
		Spawner (typeof (InstatiatePlatforms));
		Spawner (typeof (InstatiateLevels));
		Host.Frame ();
		Assert.All (Spawned (), name => Assert.StartsWith ("PlatformEasy", name));
		// After two spawners have each placed an easy piece, the range reads 2.
		Assert.Equal (2, manager.platformRange);

		// InstatiatePlatforms places its Start piece at range 10 and InstatiateLevels at range 5,
		// so the third and fourth clones are both Start pieces.
		manager.platformRange = 10;
		Spawner (typeof (InstatiatePlatforms));
		Host.Frame ();
		manager.platformRange = 5;
		Spawner (typeof (InstatiateLevels));
		Host.Frame ();
		string[] spawned = Spawned ();
		Assert.Equal (4, spawned.Length);
		Assert.EndsWith ("Start(Clone)", spawned[2]);
		Assert.EndsWith ("Start(Clone)", spawned[3]);
	}
}
