// The host's part of the scenes: builds "AllLevels", "Shop" and the prefabs in code, with the names,
// tags and references the scripts look up, since Unity's scene files are not part of this repository.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	public const float SectionLength = 20f;
	/// <summary>
	/// Each theme gives eleven section prefabs, such as "PlatformCave0" to "PlatformCave9" plus
	/// "PlatformCaveStart". That is 14 × 11 = 154 sections, plus "PlatformTrailEnd".
	/// </summary>
	static readonly string[] themes = { "Easy", "Flying", "Bricks", "Castle", "Chess", "Colors", "Cream", "Desert", "Lava", "Maya", "Road", "Forest", "Trail", "Cave" };

	public static void Register () {
		Host.RegisterScene ("AllLevels", AllLevels);
		Host.RegisterScene ("Shop", Shop);
		foreach (string theme in themes) {
			for (int i = 0; i < 10; i++) {
				// Declared inside the loop, so each factory keeps its own name. Capturing i
				// instead would give every factory the loop's final value, 10.
				string name = "Platform" + theme + i;
				Host.RegisterPrefab (name, () => Section (name, false));
			}
			// theme is the foreach variable, so each start factory keeps its own theme.
			Host.RegisterPrefab ("Platform" + theme + "Start", () => Section ("Platform" + theme + "Start", true));
		}
		Host.RegisterPrefab ("PlatformTrailEnd", () => Section ("PlatformTrailEnd", false));
		// Numbered 1 to 9, unlike the sections' 0 to 9.
		for (int i = 1; i <= 9; i++) {
			string name = "PowerUp" + i;
			Host.RegisterPrefab (name, () => new GameObject (name, typeof (PowerUpIcons)));
		}
		Host.RegisterPrefab ("DeathParticles", () => Particles ("DeathParticles"));
		Host.RegisterPrefab ("ShieldHitParticles", () => Particles ("ShieldHitParticles"));
		Host.RegisterPrefab ("Ads", () => new GameObject ("Ads", typeof (AdsCubeStory)));
	}

	// A track section: a solid ground, a "Platform" trigger on its top, the next section's spawn
	// points near its far end, a coin and a power box; a theme's start also holds a "ColorChange" gate,
	// from below the ground to far above a jump.
	public static GameObject Section (string name, bool start) {
		GameObject section = new GameObject (name, typeof (InstatiateRandPlat));
		// The ground is 20 by 1, centred at (10, -0.5), so it spans x 0 to 20 and y -1 to 0. Its
		// top is at the section's own height.
		Box (section, SectionLength, 1f, false, SectionLength / 2f, -0.5f);
		// The Platform trigger lies on that top, from y 0 to 0.5, along the whole length.
		Box (Child ("Surface", section, 0f, 0f, "Platform"), SectionLength, 0.5f, true, SectionLength / 2f, 0.25f);
		// Spawn points at the far end, x = 20, one unit apart around the ground's top.
		Child ("Top", section, SectionLength, 1f);
		Child ("Mid", section, SectionLength, 0f);
		Child ("Bottom", section, SectionLength, -1f);
		// The coin sits midway at x = 10 and the power box at 0.8 × 20 = 16, both one unit above
		// the ground.
		Box (Child ("Coin", section, SectionLength / 2f, 1f, "Coin", typeof (Coins), typeof (Animator)), 1f, 1f, true);
		Box (Child ("PowerBox", section, SectionLength * 0.8f, 1f, "Untagged", typeof (PowerBox)), 1f, 1f, true);
		if (start) {
			// The gate is 40 high and centred at y 15, so it spans y -5 to 35, two units in from
			// the section's start.
			Box (Child ("ColorChange", section, 2f, 15f, "ColorChange", typeof (ChangeColorCamera)), 1f, 40f, true);
		}
		return section;
	}

	static void AllLevels () {
		new GameObject ("GraphicsSetup", typeof (GraphicsSetup));
		AchievementManager achievements = new GameObject ("AchievementManager").AddComponent<AchievementManager> ();
		SoundManager sound = Sound ();
		new GameObject ("ManagerPlatforms", typeof (ManagerPlatforms)).tag = "ManagerPlatform";

		GameObject player = new GameObject ("Player");
		player.tag = "Player";
		// A 1 by 1 box centred at y 0.5 has its bottom at 0, which is the ground top of EasyStart,
		// built at the origin below.
		player.transform.position = new Vector3 (1f, 0.5f);
		player.AddComponent<Rigidbody2D> ().gravityScale = 30f;
		Box (player, 1f, 1f, false);
		CubeCharacter character = player.AddComponent<CubeCharacter> ();
		// The cube stands until the tap to start sets its speed.
		character.movingSpeed = 0f;
		Powerups powers = player.AddComponent<Powerups> ();
		player.AddComponent<PlatformCounter> ();
		TimeRewinder rewinder = player.AddComponent<TimeRewinder> ();
		Child ("Cube", player, 0f, 0f, "Cube", typeof (CubeRotate), typeof (MeshRenderer));
		Child ("CameraPoint", player, 0f, 0f, "Untagged", typeof (CameraPoint)).transform.rotation = Quaternion.Euler (23.7f, 23.7f, 0f);
		// The shield is a root object, not a child of the player, so it takes the player's
		// position only here.
		GameObject shield = new GameObject ("Shield", typeof (MeshRenderer), typeof (DirectionalShield));
		shield.GetComponent<MeshRenderer> ().enabled = false;
		shield.transform.position = player.transform.position;
		powers.shield = shield;
		powers.scaleInc = Vector3.one;
		powers.scaleDec = new Vector3 (0.5f, 0.5f, 0.5f);
		rewinder.rewindButtonUi = new GameObject ("RewindButton");
		character._soundManager = sound;
		// These find the prefabs of the same names added in Register.
		character.deathParticles = (GameObject)Resources.Load ("DeathParticles");
		character.shieldHitParticles = (GameObject)Resources.Load ("ShieldHitParticles");

		GameObject following = new GameObject ("FollowingPlayer", typeof (FollowTarget));
		following.GetComponent<FollowTarget> ().player = player.transform;
		following.transform.position = player.transform.position;
		// A thin trigger strip, 0.9 by 0.2, sits 0.5 below its centre, at the player's feet. The
		// body is kinematic, so gravity does not pull it.
		Box (following, 0.9f, 0.2f, true, 0f, -0.5f);
		following.AddComponent<Rigidbody2D> ().isKinematic = true;

		Score score = Label ("Score", null, "0").gameObject.AddComponent<Score> ();
		score.tag = "Score";
		score._textShadow = Label ("ScoreShadow", null, "0");
		score._textScoreGO = Label ("GameOverScore", null, "0");
		score._textShadowScoreGO = Label ("GameOverScoreShadow", null, "0");
		score._textHighScoreGO = Label ("BestScore", null, "0");
		score._textShadowHighScoreGO = Label ("BestScoreShadow", null, "0");
		score._textCoins = Label ("Coins", null, "0");
		score._textShadowCoins = Label ("CoinsShadow", null, "0");
		score._textDiamonds = Label ("Diamonds", null, "0");
		score._textShadowDiamonds = Label ("DiamondsShadow", null, "0");
		Label ("Tap to start", null, "Tap to start");

		GameObject canvas = new GameObject ("Canvas", typeof (RectTransform));
		CanvasManager canvasManager = canvas.AddComponent<CanvasManager> ();
		canvasManager._topRect = Panel ("TopBar", canvas);
		canvasManager._downRect = Panel ("DownBar", canvas);
		canvasManager._brandName = Panel ("BrandName", canvas);
		canvasManager._pauseButton = Panel ("PauseIcon", canvas).gameObject;
		canvasManager.sfxOff = Panel ("SfxOffIcon", canvas).gameObject;
		canvasManager.musicOff = Panel ("MusicOffIcon", canvas).gameObject;
		// Panels made at scale 0 start shrunk to nothing, while the bars made at scale 1 show at
		// once.
		canvasManager._pauseScale = Panel ("PausePanel", canvas, 0f);
		canvasManager._pause = canvasManager._pauseScale.gameObject;
		canvasManager._exitGame = Panel ("ExitPanel", canvas, 0f);
		canvasManager.exitGame = canvasManager._exitGame.gameObject;
		GameObject gameOver = Panel ("GameOver", canvas).gameObject;
		// Set inactive before its panels are added, so they start inactive in the hierarchy too,
		// and Find and FindGameObjectWithTag pass them over.
		gameOver.SetActive (false);
		canvasManager._gameover = gameOver;
		canvasManager._gameOverScale = Panel ("GameOverPanel", gameOver, 0f);
		canvasManager._saveMeScale = Panel ("SaveMePanel", gameOver, 0f);
		canvasManager._saveMe = canvasManager._saveMeScale.gameObject;
		canvasManager._redBar = Panel ("RedBar", canvasManager._saveMe);
		canvasManager.diamondCostText = Label ("DiamondCost", canvasManager._saveMe, "1");
		canvasManager.adsGO = (GameObject)Resources.Load ("Ads");
		canvasManager._achievementManager = achievements;
		canvasManager._score = score;
		canvasManager._soundManager = sound;
		character._canvasManager = canvasManager;
		GameInfos infos = canvas.AddComponent<GameInfos> ();
		infos._infosScale = Panel ("Infos", canvas, 0f);
		infos._soundManager = sound;
		canvas.AddComponent<DestroyStart> ().objectsToDestroy = new[] { Panel ("Intro", canvas).gameObject, Panel ("IntroHand", canvas).gameObject };

		GameObject settings = new GameObject ("Settings", typeof (RectTransform));
		QualitySettingsTable table = settings.AddComponent<QualitySettingsTable> ();
		table.button1Hide = Panel ("Marker1", settings).gameObject;
		table.button2Hide = Panel ("Marker2", settings).gameObject;
		table.button3Hide = Panel ("Marker3", settings).gameObject;

		GameObject mainCamera = new GameObject ("MainCamera", typeof (Camera));
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<CameraColors> ().camera = mainCamera.GetComponent<Camera> ();
		mainCamera.AddComponent<Camera2D> ().target = player.transform;
		GameManagerCamera gameManager = mainCamera.AddComponent<GameManagerCamera> ();
		gameManager._soundManager = sound;
		// Built without the start flag, so neither holds a ColorChange gate. The save section
		// waits inactive.
		gameManager.easyStart = Section ("EasyStart", false);
		gameManager.saveStart = Section ("SaveStart", false);
		gameManager.saveStart.SetActive (false);

		GameObject death = new GameObject ("DeathTrigger");
		death.tag = "DeathTrigger";
		// Centred at y -40 and 40 high, the trigger spans y -60 to -20, well below the ground at
		// 0. It is a million units wide.
		death.transform.position = new Vector3 (0f, -40f);
		Box (death, 1000000f, 40f, true);
	}

	static void Shop () {
		new GameObject ("AchievementManager", typeof (AchievementManager));
		SoundManager sound = Sound ();
		GameObject shop = new GameObject ("Shop", typeof (RectTransform));
		ShopMenu menu = shop.AddComponent<ShopMenu> ();
		menu.cubesUi = Panel ("CubesUi", shop).gameObject;
		menu.coinsUi = Panel ("CoinsUi", shop).gameObject;
		menu.diamondsUi = Panel ("DiamondsUi", shop).gameObject;
		menu.smokeUi = Panel ("SmokeUi", shop).gameObject;
		// Slots 0 to 120 for cubes and 0 to 11 for smoke, each with a buy and a select button.
		for (int i = 0; i < 121; i++) {
			Panel ("BuyButton" + i, menu.cubesUi);
			Panel ("SelectButton" + i, menu.cubesUi);
		}
		for (int i = 0; i < 12; i++) {
			Panel ("BuySmoke" + i, menu.smokeUi);
			Panel ("SelectSmokeButton" + i, menu.smokeUi);
		}
		menu.coinsText = Label ("Coins", shop, "0");
		menu.diamondsText = Label ("Diamonds", shop, "0");
		menu._soundManager = sound;
		// The exchange writes to the menu's own coin and diamond labels, so both show the same
		// counts.
		DiamondsToCoins exchange = Child ("Exchange", menu.diamondsUi, 0f, 0f, "Untagged", typeof (DiamondsToCoins)).GetComponent<DiamondsToCoins> ();
		exchange.coinsText = menu.coinsText;
		exchange.diamondsText = menu.diamondsText;
		exchange._soundManager = sound;
	}

	// One AudioSource a sound, each on a child named after it.
	static SoundManager Sound () {
		GameObject manager = new GameObject ("SoundManager");
		SoundManager sound = manager.AddComponent<SoundManager> ();
		AudioSource Source (string name) => Child (name, manager, 0f, 0f, "Untagged", typeof (AudioSource)).GetComponent<AudioSource> ();
		sound.music = Source ("Music");
		sound.buttonSound = Source ("ButtonSound");
		sound.negativeButtonSound = Source ("NegativeButtonSound");
		sound.jumpSound = Source ("JumpSound");
		sound.coinSound = Source ("CoinSound");
		sound.powerUpSound = Source ("PowerUpSound");
		sound.looseSound = Source ("LooseSound");
		sound.shieldHit = Source ("ShieldHit");
		sound.shieldOn = Source ("ShieldOn");
		sound.shieldOff = Source ("ShieldOff");
		return sound;
	}

	static GameObject Particles (string name) {
		GameObject particles = new GameObject (name, typeof (DestroyDelay));
		particles.GetComponent<DestroyDelay> ().duration = 1f;
		return particles;
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y become the offset from the parent. The
	/// other order would keep (x, y) as the world position.
	/// </summary>
	public static GameObject Child (string name, GameObject parent, float x, float y, string tag = "Untagged", params Type[] components) {
		GameObject child = new GameObject (name, components);
		child.tag = tag;
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3 (x, y);
		return child;
	}

	/// <summary>
	/// x and y move the box's centre away from the owner; width and height are the full sizes
	/// around that centre.
	/// </summary>
	public static BoxCollider2D Box (GameObject owner, float width, float height, bool trigger, float x = 0f, float y = 0f) {
		BoxCollider2D box = owner.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (width, height);
		box.offset = new Vector2 (x, y);
		box.isTrigger = trigger;
		return box;
	}

	static RectTransform Panel (string name, GameObject parent, float scale = 1f) {
		// Passing RectTransform makes the object's transform a RectTransform, which is what lets
		// this cast hold.
		RectTransform panel = (RectTransform)Child (name, parent, 0f, 0f, "Untagged", typeof (RectTransform)).transform;
		panel.localScale = Vector3.one * scale;
		return panel;
	}

	/// <summary>
	/// A null parent leaves the label at the root, as with all the score labels.
	/// </summary>
	static Text Label (string name, GameObject parent, string text) {
		GameObject label = new GameObject (name, typeof (RectTransform), typeof (Text));
		label.transform.parent = parent?.transform;
		label.GetComponent<Text> ().text = text;
		return label.GetComponent<Text> ();
	}
}
