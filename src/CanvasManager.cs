/*
 * Runs the in-game interface: it slides the top and bottom bars when a run starts, shows the
 * pause, revive and game-over panels, and handles the sound-off icons and the exit prompt. The
 * PlayerPrefs key "SaveMe" counts revives within a run, and Start reads it to price the next
 * revive and to skip the intro layout after a revive. Death starts a chain in which each step
 * starts the next: ShowGameover, then SaveMeScaleUp, RedBar, SaveMeScaleDown and GameOverScale.
 * Skip and SaveMe cut that chain with StopAllCoroutines, so none of its later steps run. Every
 * animation sets positions or scales by hand, with a 0.01 s wait between steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CanvasManager : MonoBehaviour {

	int achRevive;
	public GameObject adsGO;
	public AchievementManager _achievementManager;

	//GameOver canvasBoolean
	bool gameOver;

	//Pause canvasBoolean
	bool gamePaused;

	//Screens
	public GameObject _gameover;
	public GameObject _pause;
	public GameObject _saveMe;
	public GameObject _pauseButton;
	public GameObject sfxOff;
	public GameObject musicOff;
	public GameObject exitGame;

	//Top Canvas
	public RectTransform _topRect;
	public RectTransform _downRect;
	public RectTransform _gameOverScale;
	public RectTransform _pauseScale;
	public RectTransform _brandName;
	public RectTransform _saveMeScale;
	public RectTransform _redBar;
	public RectTransform _exitGame;
	//Timer
	float countdown;
	/// <summary>
	/// Starting width of the red revive bar. RedBar counts it down by 0.01 per step, which takes
	/// about 130 steps.
	/// </summary>
	float countdownValue = 1.3f;

	//SaveMe
	int saveSystem;
	public int saveCost;
	int diamonds;
	int scoreSaveMe;
	public Text diamondCostText;

	//Score
	public Score _score;

	public SoundManager _soundManager;

	//Start Game
	public void GameStart () { //Activate Top Canvas objects
		// After a revive, Start has already placed the bars where the intro would leave them, so
		// only the pause button is shown again. On a fresh run the brand name and the bottom bar
		// animate instead.
		if (saveSystem != 0) { //if revived
			_pauseButton.SetActive (true);
		} else {StartCoroutine (BrandName ());
			StartCoroutine (DownButtonOff ());}
	}

	// Use this for initialization
	void Start () {

		//Gets saveSystem int
		saveSystem = PlayerPrefs.GetInt ("SaveMe");

		//Eliminates Canvas if already revived
		if (saveSystem != 0) {
			// Puts each panel where the intro animations leave it: -400 is the end of
			// DownButtonOff, 895 is the last BrandName position (415 + 16 × 30), and 0 is the end
			// of TopButtonOn.
			_pauseButton.SetActive (false);
			_downRect.anchoredPosition = new Vector2 (0f,-400f);
			_brandName.anchoredPosition = new Vector2 (0f,895f);
			_topRect.anchoredPosition = new Vector2 (0f,0f);
		}

		//Checks SaveMe cost
		if (saveSystem == 0) {
			// The price doubles with each revive: 0 revives cost 1, 3 cost 8 and 10 cost 1024, and
			// any count above 10 costs 2048. A negative count matches no branch and leaves the
			// serialized value unchanged.
			saveCost = 1;
		} else if (saveSystem == 1) {
			saveCost = 2;
		} else if (saveSystem == 2) {
			saveCost = 4;
		} else if (saveSystem == 3) {
			saveCost = 8;
		} else if (saveSystem == 4) {
			saveCost = 16;
		} else if (saveSystem == 5) {
			saveCost = 32;
		} else if (saveSystem == 6) {
			saveCost = 64;
		} else if (saveSystem == 7) {
			saveCost = 128;
		} else if (saveSystem == 8) {
			saveCost = 256;
		} else if (saveSystem == 9) {
			saveCost = 512;
		} else if (saveSystem == 10) {
			saveCost = 1024;
		} else if (saveSystem > 10) {
			saveCost = 2048;
		}
		diamondCostText.text = (saveCost.ToString());

		CheckSaves ();
	}

	//Activates gameOver Screen
	public void ShowGameover() {
		// The top bar slides away while the revive panel grows. Once the panel has grown, it
		// starts the red-bar timer.
		_gameover.SetActive (true);
		_soundManager.LooseSound ();
		StartCoroutine (TopButtonOff ());
		StartCoroutine (SaveMeScaleUp ());
	}

	//Activates pause screen, and time stop
	public void PauseButton () {
		// A timeScale of 0 also freezes physics and any coroutine waiting on WaitForSeconds,
		// because both run on scaled time. PlayGame sets it back to 1.
		_pauseScale.localScale = Vector3.one;
		gamePaused = true;
		Time.timeScale = 0f;
		_soundManager.ButtonSound ();

	}

	//unpause
	public void PlayGame () {
		_pauseScale.localScale = Vector3.zero;
		gamePaused = false;
		Time.timeScale = 1f;
		_soundManager.ButtonSound ();
	}

	//Skip Revive
	public void Skip () {
		// Stopping all coroutines ends RedBar before it can start SaveMeScaleDown on its own, so
		// the revive panel closes only once.
		StopAllCoroutines();
		StartCoroutine (SaveMeScaleDown ());
		_soundManager.ButtonSound ();
	}

	//Go revive
	public void SaveMe () {
		_soundManager.ButtonSound ();
		// If there are fewer diamonds than saveCost, nothing happens and the red-bar timer keeps
		// running.
		diamonds = PlayerPrefs.GetInt ("Diamonds");
		//If can Spend diamonds
		if (diamonds >= saveCost) {
			// Halts RedBar so that its own SaveMeScaleDown cannot reset "SaveMe" to 0 before the
			// scene reloads.
			StopAllCoroutines();
			diamonds = diamonds-saveCost;
			PlayerPrefs.SetInt ("Diamonds",diamonds);
			// Example: a first revive with 5 diamonds costs 1, leaves 4 and stores SaveMe = 1. The
			// reloaded scene then prices the next revive at 2 and keeps the intro hidden.
			PlayerPrefs.SetInt ("SaveMe", (saveSystem + 1));
			scoreSaveMe = _score.score;
			// Stores the current score under "ScoreSaveMe" so that it outlives the scene reload.
			PlayerPrefs.SetInt ("ScoreSaveMe", scoreSaveMe);
			achRevive = PlayerPrefs.GetInt ("AchRevive");
			achRevive++;
			PlayerPrefs.SetInt ("AchRevive", achRevive);
			if (_achievementManager.isConnectedToInternet) {
				_achievementManager.AchivementRevive ();
			}
			// Reloading the level rebuilds this manager, and its Start runs again with the new
			// revive count.
			Application.LoadLevel ("AllLevels");
		}
	}

	public void SfxOff () {
		int sfx = PlayerPrefs.GetInt ("Sfx");
		// A stored 0 means effects are on and 1 means off, and the off icon is shown while they
		// are off. The click sound plays only when switching back on, and any other stored value
		// is left unchanged.
		if (sfx == 0) {
			sfxOff.SetActive (true);
			PlayerPrefs.SetInt ("Sfx", 1);
		} else if (sfx == 1) {
			sfxOff.SetActive (false);
			PlayerPrefs.SetInt ("Sfx", 0);
			_soundManager.ButtonSound ();
		}
	}

	public void MusicOff () {
		int Music = PlayerPrefs.GetInt ("Music");
		// Uses the same 0 = on, 1 = off scheme as SfxOff, under the "Music" key.
		if (Music == 0) {
			musicOff.SetActive (true);
			PlayerPrefs.SetInt ("Music",1);
		} else if (Music == 1) {
			musicOff.SetActive (false);
			PlayerPrefs.SetInt ("Music",0);
			_soundManager.ButtonSound ();
		}
	}

	/// <summary>
	/// Shows each off icon for any nonzero saved value, which matches what SfxOff and MusicOff
	/// write.
	/// </summary>
	void CheckSaves () {
		int Sfx = PlayerPrefs.GetInt ("Sfx");
		int Music = PlayerPrefs.GetInt ("Music");
		if (Sfx == 0) {
			sfxOff.SetActive (false);
		} else {
			sfxOff.SetActive (true);
		}

		if (Music == 0) {
			musicOff.SetActive (false);
		} else {
			musicOff.SetActive (true);
		}
	}

	public void ExitGame () {
		StartCoroutine (ExitGameScaleUp ());
		_soundManager.ButtonSound ();
	}

	public void ExitGameYes () {
		_soundManager.ButtonSound ();
		// Application.Quit has no effect inside the editor.
		Application.Quit();
	}

	public void ExitGameNo () {
		_soundManager.ButtonSound ();
		StartCoroutine (ExitGameScaleDown ());
	}


	//COROUTINES
	IEnumerator TopButtonOn () {
		// Slides the top bar down from 137 to 0 in steps of about 20, one step per wait.
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,137f);
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,117f);
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,117f);
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,97f);
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,77f);
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,57f);
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,37f);
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,17f);
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,0f);
	}

	/// <summary>
	/// Runs TopButtonOn's positions in reverse order, then finishes with a jump to 270.
	/// </summary>
	IEnumerator TopButtonOff () {
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,0f);
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,17f);
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,37f);
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,57f);
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,77f);
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,97f);
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,117f);
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,117f);
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,137f);
		yield return new WaitForSeconds (0.01f);
		_topRect.anchoredPosition = new Vector2 (0f,270f);
	}

	/// <summary>
	/// Moves the bottom bar down step by step and finishes at -400, the same position Start uses
	/// after a revive.
	/// </summary>
	IEnumerator DownButtonOff () {
		yield return new WaitForSeconds (0.01f);
		_downRect.anchoredPosition = new Vector2 (0f,0f);
		yield return new WaitForSeconds (0.01f);
		_downRect.anchoredPosition = new Vector2 (0f,-17f);
		yield return new WaitForSeconds (0.01f);
		_downRect.anchoredPosition = new Vector2 (0f,-37f);
		yield return new WaitForSeconds (0.01f);
		_downRect.anchoredPosition = new Vector2 (0f,-57f);
		yield return new WaitForSeconds (0.01f);
		_downRect.anchoredPosition = new Vector2 (0f,-77f);
		yield return new WaitForSeconds (0.01f);
		_downRect.anchoredPosition = new Vector2 (0f,-97f);
		yield return new WaitForSeconds (0.01f);
		_downRect.anchoredPosition = new Vector2 (0f,-117f);
		yield return new WaitForSeconds (0.01f);
		_downRect.anchoredPosition = new Vector2 (0f,-117f);
		yield return new WaitForSeconds (0.01f);
		_downRect.anchoredPosition = new Vector2 (0f,-137f);
		yield return new WaitForSeconds (0.01f);
		_downRect.anchoredPosition = new Vector2 (0f,-400f);

	}

	/// <summary>
	/// Grows the game-over panel from 0 in steps of 0.1 up to about 1.1, then sets gameOver.
	/// </summary>
	IEnumerator GameOverScale () {
		float countdownGameOver = 0f;
		while (countdownGameOver < 1.1f) {
			yield return new WaitForSeconds (0.01f);
			_gameOverScale.localScale = new Vector3 (countdownGameOver,countdownGameOver,countdownGameOver);
			countdownGameOver += 0.1f;
		}
		gameOver = true;
	}
	/// <summary>
	/// The local int countdown hides the float field of the same name, so RedBar's timer is not
	/// affected. Seventeen steps of 30 move the name from 415 to 895, and at step 15 the top bar
	/// starts sliding in.
	/// </summary>
	IEnumerator BrandName () {
		int countdown = 0;
		float pos = 415;
		while (countdown < 17) {
			yield return new WaitForSeconds (0.01f);
			_brandName.anchoredPosition = new Vector2 (0f, pos);
			pos = (pos + 30f);
			countdown ++;
			if (countdown == 15) {
				StartCoroutine (TopButtonOn ());
			}
		}
	}

	//Revive Timer Start
	IEnumerator SaveMeScaleUp () {
		// Grows the revive panel to about full size, then starts the red-bar countdown.
		float countdownSaveMe = 0f;
		while (countdownSaveMe < 1.1f) {
			yield return new WaitForSeconds (0.01f);
			_saveMeScale.localScale = new Vector3 (countdownSaveMe,countdownSaveMe,countdownSaveMe);
			countdownSaveMe += 0.1f;
		}
		StartCoroutine (RedBar());

	}

	//Revive timer stopped
	IEnumerator SaveMeScaleDown () {
		float countdownSaveMeDown = 1f;
		// Clearing "SaveMe" ends the revive chain, so the next run prices a revive at 1 and plays
		// the intro again.
		PlayerPrefs.SetInt ("SaveMe", 0);
		// Shrinks the panel from 1 in steps of 0.1. The bound of -0.1 lets the last step land at
		// about zero despite float rounding.
		while (countdownSaveMeDown > -0.1f) {
			yield return new WaitForSeconds (0.01f);
			_saveMeScale.localScale = new Vector3 (countdownSaveMeDown,countdownSaveMeDown,countdownSaveMeDown);
			countdownSaveMeDown -= 0.1f;
		}
		int ads = PlayerPrefs.GetInt ("Ads");

		// A stored "Ads" value of 0 spawns adsGO at this object's position; any other value skips
		// it.
		if (ads == 0) {
			Instantiate (adsGO, transform.position,Quaternion.identity);
		}

		StartCoroutine (GameOverScale ());
	}

	//Red Bar timer
	IEnumerator RedBar () {
		// The bar's x scale shrinks over about 130 steps, which takes at least 1.3 s and longer at
		// low frame rates, since each wait resumes on a frame. Reaching zero declines the revive
		// by starting SaveMeScaleDown.
		countdown = countdownValue;
		while (countdown > 0) {
			yield return new WaitForSeconds (0.01f);
			_redBar.localScale = new Vector3 (countdown, 1.3f, 1.3f);
			countdown = (countdown - 0.01f);
		}
		StartCoroutine (SaveMeScaleDown ());
	}



	/// <summary>
	/// Grows the exit prompt the same way as the other panels; ExitGameScaleDown shrinks it back.
	/// </summary>
	IEnumerator ExitGameScaleUp () {
		float countdownExitGame = 0f;
		while (countdownExitGame < 1.1f) {
			yield return new WaitForSeconds (0.01f);
			_exitGame.localScale = new Vector3 (countdownExitGame,countdownExitGame,countdownExitGame);
			countdownExitGame += 0.1f;
		}
	}

	IEnumerator ExitGameScaleDown () {
		float countdownExitGame = 1f;
		while (countdownExitGame > -0.1f) {
			yield return new WaitForSeconds (0.01f);
			_exitGame.localScale = new Vector3 (countdownExitGame,countdownExitGame,countdownExitGame);
			countdownExitGame -= 0.1f;
		}

	}
}
