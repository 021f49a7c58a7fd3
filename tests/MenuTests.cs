/*
 * Loads the level and presses menu buttons by message. It checks prefs, panel scales, time scale,
 * printed lines and loaded scenes across the revive offer and its price, the pause and exit
 * dialogs, the leaderboard and achievement buttons, the quality settings and the info panel.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {

	[Fact]
	public void TheReviveOfferRunsOutOrIsSkippedToTheGameOverPanel () {
		Load ("AllLevels");
		CanvasManager canvas = Find<CanvasManager> ("Canvas");
		canvas.ShowGameover ();
		Host.Run (0.5f);
		// With no diamonds set, SaveMe reloads nothing and the red bar's x scale is below 1.3;
		// once the offer runs out, game over is full size and an ad is made.
		Click ("Canvas", "SaveMe");
		Assert.Equal (1, Count ("Loaded scene AllLevels"));
		Assert.True (canvas._redBar.localScale.x < 1.3f);
		Assert.Null (Find ("Ads(Clone)"));
		Host.Run (2.5f);
		Assert.Equal (1f, canvas._gameOverScale.localScale.x, 1);
		Assert.NotNull (Find ("Ads(Clone)"));

		// With three revives taken and Ads at 1, Skip clears SaveMe, closes the offer, opens game
		// over and makes no ad.
		PlayerPrefs.SetInt ("SaveMe", 3);
		PlayerPrefs.SetInt ("Ads", 1);
		Load ("AllLevels");
		canvas = Find<CanvasManager> ("Canvas");
		canvas.ShowGameover ();
		Host.Run (0.3f);
		Click ("Canvas", "Skip");
		Host.Run (0.4f);
		Assert.Equal (0, Pref ("SaveMe"));
		Assert.Equal (0f, canvas._saveMeScale.localScale.x, 1);
		Assert.Equal (1f, canvas._gameOverScale.localScale.x, 1);
		Assert.Null (Find ("Ads(Clone)"));
	}

	[Fact]
	public void SaveMePaysDiamondsKeepsTheScoreAndReloadsAtTwiceThePrice () {
		// Three diamonds against a first price of 1 leave 2; AchRevive goes from 9 to 10, the
		// threshold of milestone 21.
		PlayerPrefs.SetInt ("Diamonds", 3);
		PlayerPrefs.SetInt ("AchRevive", 9);
		Load ("AllLevels");
		Host.Run (0.4f);
		Find<Powerups> ("Player").PowerActivated (7);
		Find<CanvasManager> ("Canvas").ShowGameover ();
		Click ("Canvas", "SaveMe");
		Assert.Equal (2, Pref ("Diamonds"));
		Assert.Equal (1, Pref ("SaveMe"));
		Assert.Equal (50, Pref ("ScoreSaveMe"));
		Assert.Equal (10, Pref ("AchRevive"));
		Assert.Equal (1, Count ("ReportProgress YOUR_ACHIEVEMENT_ID_21 100"));
		Assert.Equal (2, Count ("Loaded scene AllLevels"));

		// After the reload the kept score 50 is shown, and the next price reads 2.
		Host.Run (0.6f);
		Assert.Equal ("50", Find<Text> ("Score").text);
		Assert.Equal ("2", Find<CanvasManager> ("Canvas").diamondCostText.text);
		Assert.NotNull (Find ("SaveStart"));
	}

	// Each revive taken doubles the next price, up to 2048.
	[Fact]
	public void TheRevivePriceDoublesWithEachRevive () {
		for (int saves = 0; saves <= 12; saves++) {
			PlayerPrefs.SetInt ("SaveMe", saves);
			Load ("AllLevels");
			// The price is 2 to the power of the revives taken, capped: 3 gives 8, 11 gives 2048,
			// and 12 gives 4096, shown as 2048.
			Assert.Equal (System.Math.Min (1 << saves, 2048).ToString (), Find<CanvasManager> ("Canvas").diamondCostText.text);
		}
	}

	[Fact]
	public void PauseStopsTimeAndTheExitDialogOpensClosesAndQuits () {
		Load ("AllLevels");
		Click ("Player", "StartGame");
		Transform player = Find ("Player").transform;
		Click ("Canvas", "PauseButton");
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (1f, Find ("PausePanel").transform.localScale.x);
		// While paused the x stays put for a full second; after PlayGame, half a second moves it
		// over 4 units.
		float x = player.position.x;
		Host.Run (1f);
		Assert.Equal (x, player.position.x);
		Click ("Canvas", "PlayGame");
		Host.Run (0.5f);
		Assert.Equal (1f, Time.timeScale);
		Assert.True (player.position.x > x + 4f);

		Click ("Canvas", "ExitGame");
		Host.Run (0.3f);
		Assert.Equal (1f, Find ("ExitPanel").transform.localScale.x, 1);
		Click ("Canvas", "ExitGameNo");
		Host.Run (0.3f);
		Assert.Equal (0f, Find ("ExitPanel").transform.localScale.x, 1);
		Assert.False (Host.quit);
		Click ("Canvas", "ExitGameYes");
		Assert.True (Host.quit);
	}

	[Fact]
	public void MenuButtonsLoadScenesAndOpenTheBoards () {
		PlayerPrefs.SetInt ("HighestScore", 42);
		Load ("AllLevels");
		Click ("MainCamera", "LeaderboardOpen");
		// The first logged line is skipped; the rest must be exactly these four, in this order.
		Assert.Equal (new[] { "ReportScore 42 LEADERBOARD_ID", "Score posted", "Sound ButtonSound", "Leaderboard LEADERBOARD_ID shown" }, Host.lines.Skip (1));
		Click ("MainCamera", "Achivements");
		Assert.Equal (1, Count ("Achievements shown"));
		Click ("MainCamera", "RestartGame");
		Assert.Equal (2, Count ("Loaded scene AllLevels"));
		Click ("MainCamera", "Shop");
		Assert.NotNull (Find ("Shop"));
	}

	[Fact]
	public void SettingsButtonsSaveQualityMoveTheMarkerAndReload () {
		Load ("AllLevels");
		Assert.True (Find ("Marker2").activeSelf);
		Click ("Settings", "SettingsButton", 1);
		Assert.Equal (new[] { 1, 1 }, new[] { Pref ("QualityLevel"), Pref ("LowestGraphics") });
		Assert.Equal (40, Application.targetFrameRate);
		Assert.Equal (2, QualitySettings.masterTextureLimit);
		// Find skips inactive objects, so only Marker1 is active after choosing 1; the scene
		// reloads within 0.2 s.
		Assert.Equal (new[] { "Marker1" }, new[] { "Marker1", "Marker2", "Marker3" }.Where (m => Find (m) != null));
		Assert.Equal (1, Count ("Loaded scene AllLevels"));
		Host.Run (0.2f);
		Assert.Equal (2, Count ("Loaded scene AllLevels"));

		Click ("Settings", "SettingsButton", 3);
		Assert.Equal (new[] { 2, 0 }, new[] { Pref ("QualityLevel"), Pref ("LowestGraphics") });
		Assert.Equal (1, QualitySettings.vSyncCount);
		Assert.True (Find ("Marker3").activeSelf);
		Click ("Settings", "SettingsButton", 2);
		Assert.Equal (60, Application.targetFrameRate);
		Assert.True (Find ("Marker2").activeSelf);
		Host.Run (0.3f);

		// Buttons 4 and 5 shrink and grow the settings panel, and 6 signs in.
		Click ("Settings", "SettingsButton", 4);
		Host.Run (0.3f);
		Assert.Equal (0f, Find ("Settings").transform.localScale.x, 1);
		Click ("Settings", "SettingsButton", 5);
		Host.Run (0.3f);
		Assert.Equal (1f, Find ("Settings").transform.localScale.x, 1);
		Click ("Settings", "SettingsButton", 6);
		Assert.Contains ("Logged in", Host.lines);
	}

	[Fact]
	public void TheInfoPanelScalesUpAndDown () {
		Load ("AllLevels");
		Click ("Canvas", "IncInfos");
		Host.Run (0.3f);
		Assert.Equal (1f, Find ("Infos").transform.localScale.x, 1);
		Click ("Canvas", "DecInfos");
		Host.Run (0.3f);
		Assert.Equal (0f, Find ("Infos").transform.localScale.x, 1);
	}
}
