using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : GameTest {

	/// <summary>
	/// Only spawned copies count, not the scene's own sections.
	/// </summary>
	static string[] Sections () =>
		Object.FindObjectsOfType<InstatiateRandPlat> ().Select (s => s.name).Where (n => n.EndsWith ("(Clone)")).ToArray ();

	[Fact]
	public void TapToStartHidesTheLabelCountsThePlayStartsMusicAndSlidesTheIntro () {
		Load ("AllLevels");
		// The cube stands until the tap.
		Transform player = Find ("Player").transform;
		Host.Run (1f);
		Assert.Equal (1f, player.position.x);
		Click ("Player", "StartGame");
		Click ("Canvas", "GameStarted");
		Assert.Null (Find ("Tap to start"));
		Assert.Equal (1, Pref ("AchPlays"));
		Assert.True (Find<SoundManager> ("SoundManager").music.isPlaying);
		Host.Run (0.6f);
		CanvasManager canvas = Find<CanvasManager> ("Canvas");
		Assert.Equal (-400f, canvas._downRect.anchoredPosition.y);
		Assert.Equal (895f, canvas._brandName.anchoredPosition.y);
		Assert.Equal (0f, canvas._topRect.anchoredPosition.y);
		Assert.True (player.position.x > 5f);
		Assert.NotNull (Find ("Intro"));
		// Intro and IntroHand are removed about 1.6 s after the tap.
		Host.Run (1f);
		Assert.Null (Find ("Intro"));
		Assert.Null (Find ("IntroHand"));

		// With a revive pending, the level starts from SaveStart instead of EasyStart.
		PlayerPrefs.SetInt ("SaveMe", 1);
		Load ("AllLevels");
		Assert.Null (Find ("EasyStart"));
		Assert.NotNull (Find ("SaveStart"));
	}

	[Fact]
	public void ThePlayerRunsAndJumpsFromTheGroundOnly () {
		Load ("AllLevels");
		Click ("Player", "StartGame");
		GameObject player = Find ("Player");
		Rigidbody2D body = player.GetComponent<Rigidbody2D> ();
		Host.Run (0.2f);
		Assert.Equal (10f, body.velocity.x);
		// Starting at x = 1, 0.2 s at 10 units a second gives x = 3.
		Assert.InRange (player.transform.position.x, 2.5f, 3.5f);
		Assert.True (Find<FollowTarget> ("FollowingPlayer").grounded);

		// A jump scores 1 and raises HighestScore and AchJumps with it.
		Click ("Player", "JumpTrue");
		Click ("Player", "JumpFalse");
		Assert.True (body.velocity.y > 0f);
		Assert.Equal ("1", Find<Text> ("Score").text);
		Assert.Equal (1, Pref ("HighestScore"));
		Assert.Equal (1, Pref ("AchJumps"));
		Host.Run (0.4f);
		// Within 0.4 s in the air the cube turns a quarter turn.
		Assert.Equal (0f, Quaternion.Angle (Find ("Cube").transform.rotation, Quaternion.Euler (0f, 0f, -90f)), 1);

		// In the air, past the 0.35 s cooldown: no second jump.
		Assert.False (Find<FollowTarget> ("FollowingPlayer").grounded);
		Click ("Player", "JumpTrue");
		Click ("Player", "JumpFalse");
		Assert.Equal ("1", Find<Text> ("Score").text);
	}

	[Fact]
	public void DoubleJumpGivesOneJumpInTheAirAfterTheCooldown () {
		Load ("AllLevels");
		Host.Run (0.1f);
		// With the jump held, the ground jump scores 1. After the 0.35 s cooldown it fires once
		// more in the air for 2, and never a third time.
		Find<CubeCharacter> ("Player").DoubleJump ();
		Click ("Player", "JumpTrue");
		Host.Run (0.1f);
		Assert.Equal ("1", Find<Text> ("Score").text);
		Host.Run (0.3f);
		Assert.Equal ("2", Find<Text> ("Score").text);
		Host.Run (0.4f);
		Click ("Player", "JumpFalse");
		Assert.Equal ("2", Find<Text> ("Score").text);
	}

	[Fact]
	public void TheTrackIsTenEasySectionsThenAThemeAndEachGatePicksTheNext () {
		Load ("AllLevels");
		Click ("Player", "StartGame");
		Host.Run (0.5f);
		string[] sections = Sections ();
		// Ten easy sections, then a theme's Start piece, then nine of that theme. The count stays
		// at 20 as the run goes on.
		Assert.Equal (20, sections.Length);
		Assert.All (sections.Take (10), name => Assert.StartsWith ("PlatformEasy", name));
		Assert.EndsWith ("Start(Clone)", sections[10]);
		string theme = sections[10].Replace ("Start(Clone)", "");
		Assert.All (sections.Skip (11), name => Assert.StartsWith (theme, name));
		Host.Run (2.5f);
		Assert.Equal (20, Sections ().Length);

		// The gate's section laid on the player's ground with its gate just ahead: the cube crosses
		// the gate at the top of a jump, and it counts once.
		CubeCharacter character = Find<CubeCharacter> ("Player");
		Transform gate = Find ("ColorChange").transform;
		// This puts the gate 2.8 units ahead of the player, about 0.28 s at speed 10, and the
		// section 0.5 below the player's feet.
		gate.parent.position = character.transform.position + new Vector3 (2.8f - gate.localPosition.x, -0.5f);
		Click ("Player", "JumpTrue");
		Click ("Player", "JumpFalse");
		Host.Run (2f);
		// Each gate adds 0.25 to the speed and queues ten more sections, beginning with a theme's
		// Start piece.
		Assert.Equal (10.25f, character.movingSpeed);
		sections = Sections ();
		Assert.Equal (30, sections.Length);
		Assert.EndsWith ("Start(Clone)", sections[20]);

		// After a revive the track begins with a Start piece and skips the easy sections.
		PlayerPrefs.SetInt ("SaveMe", 1);
		Load ("AllLevels");
		Host.Frame ();
		Assert.EndsWith ("Start(Clone)", Sections ()[0]);
	}

	[Fact]
	public void CoinsDiamondsAndChestsAreCountedShownAndSaved () {
		Load ("AllLevels");
		Transform player = Find ("Player").transform;
		// Speed 0 keeps the player on the coin that is moved onto it.
		player.GetComponent<CubeCharacter> ().movingSpeed = 0f;
		GameObject coin = Find ("Coin");
		coin.transform.position = player.position;
		Host.Frame ();
		Host.Frame ();
		Assert.Equal ("1", Find<Text> ("Coins").text);
		Assert.Equal (1, Pref ("Coins"));
		Assert.Equal (1, Pref ("AchCoins"));
		Assert.True (coin.GetComponent<Animator> ().GetBool ("Collected"));
		// The collected coin lasts about 2 s: present at 1.9 s, gone by 2.1 s.
		Host.Run (1.9f);
		Assert.True (coin != null);
		Host.Run (0.2f);
		Gone (coin);

		Powerups powers = player.GetComponent<Powerups> ();
		// Power 6 doubles coins, so one coin adds 2: 1 + 2 = 3.
		powers.PowerActivated (6);
		Find ("Coin").transform.position = player.position;
		Host.Run (0.05f);
		Assert.Equal (3, Pref ("Coins"));
		Assert.Equal (3, Pref ("AchCoins"));

		// Power 8 adds one diamond. Power 9, the chest, adds 500 coins and 2 diamonds: 503 coins
		// and 3 diamonds.
		powers.PowerActivated (8);
		Assert.Equal ("1", Find<Text> ("Diamonds").text);
		powers.PowerActivated (9);
		Assert.Equal (503, Pref ("Coins"));
		Assert.Equal (3, Pref ("Diamonds"));
		Assert.Equal (1, Pref ("AchTreasure"));
	}

	[Fact]
	public void GoldRandomKeepsAboutAQuarter () {
		// A quarter of 400 is 100, with a standard deviation near 8.7, so 70 to 130 is about ±3.5
		// deviations.
		GameObject[] golds = Enumerable.Range (0, 400).Select (i => Make ("Gold", 0f, 0f, "Untagged", typeof (GoldRandom))).ToArray ();
		Host.Frame ();
		Assert.InRange (golds.Count (g => g.activeSelf), 70, 130);
	}

	[Fact]
	public void TouchingABoxAppliesItsPowerShowsItsIconAndRemovesTheBox () {
		Load ("AllLevels");
		Click ("Player", "StartGame");
		Transform player = Find ("Player").transform;
		PowerBox box = Find<PowerBox> ("PowerBox");
		// A box's power is drawn from 1 to 9.
		Assert.InRange (box.powerSpawn, 1, 9);
		box.powerSpawn = 5;
		box.transform.position = player.position;
		Host.Frame ();
		Host.Frame ();
		Gone (box);
		Assert.True (Find<MeshRenderer> ("Shield").enabled);
		Assert.Equal (1, Count ("Sound ShieldOn"));
		Assert.NotNull (Find ("PowerUp5(Clone)"));
		Host.Run (0.95f);
		Assert.Null (Find ("PowerUp5(Clone)"));

		GameObject tester = Make ("Tester", player.position.x + 1f, player.position.y);
		Scenes.Box (tester, 1f, 1f, true);
		// Power 7 scores 50 and removes the object that gave it.
		tester.AddComponent<IxriFenTester> ().powerSpawn = 7;
		Host.Run (0.1f);
		Assert.Equal ("50", Find<Text> ("Score").text);
		Gone (tester);
		Assert.NotNull (Find ("PowerUp7(Clone)"));

		GameObject[] boxes = Enumerable.Range (0, 200).Select (i => Make ("Random", 0f, 100f, "Untagged", typeof (RandomPowerUp))).ToArray ();
		Host.Frame ();
		Host.Frame ();
		Assert.InRange (boxes.Count (b => b == null), 70, 110);
		// Each destroyed box leaves exactly one IxriFenRandom(Clone) behind.
		Assert.Equal (boxes.Count (b => b == null), Object.FindObjectsOfType<Transform> ().Count (t => t.name == "IxriFenRandom(Clone)"));
	}

	// Powers 1 to 6 last until the next "ColorChange" gate.
	[Fact]
	public void TheNextGateUndoesPowersOneToSix () {
		for (int power = 1; power <= 6; power++) {
			Load ("AllLevels");
			Host.Run (0.4f);
			GameObject player = Find ("Player");
			CubeCharacter character = player.GetComponent<CubeCharacter> ();
			Transform pivot = Find ("CameraPoint").transform;
			player.GetComponent<Powerups> ().PowerActivated (power);
			Host.Frame ();
			// Entry i checks power i + 1: 1 a flat camera, 2 double jump, 3 jump height 45 with
			// gravity 15, 4 half scale, 5 the shield, 6 double coins.
			bool[] on = { Quaternion.Angle (pivot.rotation, Quaternion.identity) < 0.1f, Field<bool> (character, "doubleJump"), character.jumpHeight == 45f && player.GetComponent<Rigidbody2D> ().gravityScale == 15f,
				player.transform.localScale.x == 0.5f && Find ("Cube").transform.localScale.x == 0.5f, Find<MeshRenderer> ("Shield").enabled && Field<bool> (character, "shieldOn"), Field<bool> (character, "doubleCoins") };
			Assert.True (on[power - 1], "power " + power);

			Find ("ColorChange").transform.position = player.transform.position;
			Host.Run (0.1f);
			// Undone means the camera back at (23.7, 23.7, 0), jump height 70 with gravity 30,
			// full scale, and all flags cleared.
			bool[] off = { Quaternion.Angle (pivot.rotation, Quaternion.Euler (23.7f, 23.7f, 0f)) < 0.1f, !Field<bool> (character, "doubleJump"), character.jumpHeight == 70f && player.GetComponent<Rigidbody2D> ().gravityScale == 30f,
				player.transform.localScale.x == 1f && Find ("Cube").transform.localScale.x == 1f, !Find<MeshRenderer> ("Shield").enabled && !Field<bool> (character, "shieldOn"), !Field<bool> (character, "doubleCoins") };
			Assert.True (off[power - 1], "power " + power);
		}

		// A score pickup or a second timed power while the shield is held leaves the shield for the
		// gate to undo.
		foreach (int second in new[] { 7, 2 }) {
			Load ("AllLevels");
			Host.Run (0.4f);
			Powerups powers = Find<Powerups> ("Player");
			powers.PowerActivated (5);
			powers.PowerActivated (second);
			Find ("ColorChange").transform.position = Find ("Player").transform.position;
			Host.Run (0.1f);
			Assert.False (Find<MeshRenderer> ("Shield").enabled, "then " + second);
			Assert.False (Field<bool> (Find<CubeCharacter> ("Player"), "shieldOn"), "then " + second);
			Assert.False (Field<bool> (Find<CubeCharacter> ("Player"), "doubleJump"), "then " + second);
		}
	}
}
