/*
 * Builds single objects by hand, with no scene, to check the visual and timing scripts. It covers
 * glow pulses written to material floats, objects that go after a delay or outlive a scene load,
 * and the share of ads shown. It also covers the low-graphics switch with the trail pick, and the
 * rewind that replays recorded positions while e is held or after the button.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class EffectsTests : GameTest {

	/// <summary>
	/// False skips registering the scenes and prefabs, so each test sees only what it makes.
	/// </summary>
	public EffectsTests () : base (false) {
	}

	[Fact]
	public void GlowsPulseOnTheMaterials () {
		NexusGlow glow = Make ("Nexus", 0f, 0f, "Untagged", typeof (NexusGlow)).GetComponent<NexusGlow> ();
		GameObject cube = Make ("NexusCube", 0f, 0f, "Untagged", typeof (MeshRenderer));
		cube.AddComponent<NexusCube> ()._nexusGlow = glow;
		GameObject shield = Make ("Shield", 0f, 0f, "Untagged", typeof (MeshRenderer), typeof (DirectionalShield));
		Host.Run (0.5f);
		Material cubeMaterial = cube.GetComponent<Renderer> ().material;
		Material shieldMaterial = shield.GetComponent<Renderer> ().material;
		Assert.Equal ("MK/MKGlow/Emission/Diffuse", cubeMaterial.shader.name);
		Assert.Equal ("MK/MKGlow/Unlit/Transparent", shieldMaterial.shader.name);
		Assert.InRange (glow.shininess, 2.2f, 2.6f);
		Assert.InRange (shieldMaterial.GetFloat ("_MKGlowTexStrength"), 0.4f, 0.6f);
		Host.Run (0.9f);
		Assert.InRange (glow.shininess, 0f, 0.4f);
		Assert.Equal (glow.shininess, cubeMaterial.GetFloat ("_MKGlowTexStrength"));
		Assert.InRange (shieldMaterial.GetFloat ("_MKGlowTexStrength"), 0.5f, 0.7f);
	}

	[Fact]
	public void TimedObjectsGoAfterTheirDelay () {
		GameObject timed = Make ("Particles", 0f, 0f, "Untagged", typeof (DestroyDelay));
		timed.GetComponent<DestroyDelay> ().duration = 0.5f;
		GameObject kept = Make ("Kept", 0f, 0f, "Untagged", typeof (DontDestroy));
		// Loading an empty scene removes the timed object at once but keeps the DontDestroy one.
		Host.RegisterScene ("Empty", () => { });
		Host.LoadScene ("Empty");
		Assert.True (kept != null);
		Gone (timed);

		timed = Make ("Particles", 0f, 0f, "Untagged", typeof (DestroyDelay));
		timed.GetComponent<DestroyDelay> ().duration = 0.5f;
		Host.Run (0.1f);
		Gone (kept);
		// With a 0.5 s delay the new timed object is still there at 0.4 s and gone by 0.6 s.
		Host.Run (0.3f);
		Assert.True (timed != null);
		Host.Run (0.2f);
		Gone (timed);
	}

	[Fact]
	public void AboutThreeAdsInTenAreShown () {
		int before = Advertisement.shown;
		for (int i = 0; i < 500; i++) {
			Make ("Ads", 0f, 0f, "Untagged", typeof (AdsCubeStory));
		}
		// One frame runs all 500; three in ten would be 150, and the range allows 40 either way.
		Host.Frame ();
		Assert.InRange (Advertisement.shown - before, 110, 190);
	}

	[Fact]
	public void LowestGraphicsRemovesMarkedObjectsAndAllTrailsElseKeepsTheSelectedTrail () {
		// With LowestGraphics at 1, the marked object and all twelve trails are destroyed within
		// 0.05 s.
		PlayerPrefs.SetInt ("LowestGraphics", 1);
		GameObject marked = Make ("Decor", 0f, 0f, "Untagged", typeof (LowestGraphics));
		GameObject[] trails = Trails ();
		Host.Run (0.05f);
		Gone (marked);
		Assert.All (trails, Gone);

		PlayerPrefs.SetInt ("LowestGraphics", 0);
		PlayerPrefs.SetInt ("SmokeSelected", 3);
		marked = Make ("Decor", 0f, 0f, "Untagged", typeof (LowestGraphics));
		trails = Trails ();
		Host.Run (0.05f);
		Assert.True (marked != null);
		// Otherwise only trail 3, the one named by SmokeSelected, is kept, and it is switched on
		// although Trails made it inactive.
		Assert.Equal (new[] { 3 }, Enumerable.Range (0, 12).Where (i => trails[i] != null));
		Assert.True (trails[3].activeSelf);
	}

	static GameObject[] Trails () {
		GameObject[] trails = Enumerable.Range (0, 12).Select (i => Make ("Trail" + i)).ToArray ();
		trails[3].SetActive (false);
		Make ("Smoke", 0f, 0f, "Untagged", typeof (SmokeScript)).GetComponent<SmokeScript> ().smoke = trails;
		return trails;
	}

	[Fact]
	public void HoldingERewindsTheRecordedPathUntilTheDurationRunsOut () {
		GameObject cube = Make ("Cube", 0f, 1f);
		cube.AddComponent<BoxCollider> ();
		TimeRewinder rewinder = cube.AddComponent<TimeRewinder> ();
		rewinder.dir = Vector3.down;
		rewinder.rewindButtonUi = Make ("RewindButton");
		BoxCollider ground = Make ("Ground", 0f, -3f, "Ground").AddComponent<BoxCollider> ();
		ground.size = new Vector3 (20f, 1f, 1f);
		// Sixty frames record the cube moving right by 0.1 a frame, from x 0 to 5.9, over the
		// ground box.
		for (int i = 0; i < 60; i++) {
			cube.transform.position = new Vector3 (i * 0.1f, 1f);
			Host.Frame ();
		}
		Assert.True (rewinder.grounded);
		ground.transform.position = new Vector3 (0f, -30f);
		Host.Frame ();
		Assert.False (rewinder.grounded);

		Host.Hold ("e");
		// Holding e plays the path backward, so after half a second the x has fallen from 5.9 to
		// between 3 and 3.5.
		Host.Run (0.5f);
		Assert.True (rewinder.rewinding);
		Assert.InRange (cube.transform.position.x, 3f, 3.5f);
		Host.Run (2.5f);
		Assert.True (rewinder.rewindEnded);
		Assert.False (rewinder.isRewinding);
		Host.Release ("e");
		float stopped = cube.transform.position.x;
		// Once the duration is spent and e is let go, the cube stays where it stopped.
		Host.Frame ();
		Assert.Equal (stopped, cube.transform.position.x);
	}

	[Fact]
	public void TheRewindButtonUnpausesAndABeginningTriggerEndsTheRewind () {
		GameObject cube = Make ("Cube", 0f, 0f);
		cube.AddComponent<BoxCollider> ();
		TimeRewinder rewinder = cube.AddComponent<TimeRewinder> ();
		rewinder.rewindButtonUi = Make ("RewindButton");
		for (int i = 0; i < 30; i++) {
			cube.transform.position = new Vector3 (i, 0f);
			Host.Frame ();
		}
		// The button works while paused: it sets the time scale back to 1, and the RewindButton
		// object can no longer be found.
		Time.timeScale = 0f;
		rewinder.RewindButtonUI ();
		Assert.Equal (1f, Time.timeScale);
		Assert.Null (GameObject.Find ("RewindButton"));
		Host.Run (0.1f);
		Assert.True (rewinder.rewinding);
		Assert.True (cube.transform.position.x < 29f);

		// A wide trigger tagged Begining laid over the cube stops the rewind and puts the duration
		// back at 1.
		BoxCollider start = Make ("Start", 0f, 0f, "Begining").AddComponent<BoxCollider> ();
		start.size = new Vector3 (100f, 1f, 1f);
		start.isTrigger = true;
		Host.Run (0.1f);
		Assert.False (rewinder.isRewinding);
		Assert.Equal (1f, rewinder.rewindDuration);
		float stopped = cube.transform.position.x;
		Host.Run (0.1f);
		Assert.Equal (stopped, cube.transform.position.x);

		// The refilled power rewinds again.
		for (int i = 1; i <= 10; i++) {
			cube.transform.position = new Vector3 (stopped + i, 0f);
			Host.Frame ();
		}
		rewinder.RewindButtonUI ();
		Host.Run (0.1f);
		Assert.True (rewinder.rewinding);
		Assert.True (cube.transform.position.x < stopped + 10f);
	}
}
