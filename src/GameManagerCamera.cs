/*
 * Menu controller that resets time speed, chooses which start object to show from a stored
 * "SaveMe" value, loads the "AllLevels" and "Shop" scenes, and reports the stored high score
 * before opening the Google Play Games leaderboard and achievements screens.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class GameManagerCamera : MonoBehaviour {

	private int score;
	private int saveSystem;
	public GameObject easyStart;
	public GameObject saveStart;

	public SoundManager _soundManager;

	void Awake(){

		// timeScale carries over between scenes, so a slowed or paused value would otherwise
		// persist here.
		Time.timeScale = 1;

		saveSystem = PlayerPrefs.GetInt ("SaveMe");

		// Any nonzero value swaps easyStart for saveStart; a missing key reads 0 and keeps the
		// defaults.
		if(saveSystem != 0){
			easyStart.SetActive (false);
			saveStart.SetActive (true);
		}

	}

	void Start(){

		score = PlayerPrefs.GetInt ("HighestScore");

	}

	public void RestartGameSound(){
		_soundManager.ButtonSound ();
	}

	public void RestartGame()
	{
		Application.LoadLevel("AllLevels");
	}

	public void ShopSound(){
		_soundManager.ButtonSound ();
	}

	public void Shop(){

		Application.LoadLevel ("Shop");

	}

	public void LeaderboardOpen()
	{

		// Reports the score read in Start; the callback's sound plays when reporting finishes,
		// independently of the leaderboard UI opened next.
		Social.ReportScore (score, "LEADERBOARD_ID", (bool success) => 
			{
				if (success) 
				{
					Debug.Log("Score posted");
					_soundManager.ButtonSound ();
				}
				else 
				{
					Debug.Log ("Failed to post score!!!");
					_soundManager.NegativeButtonSound ();
				}
			});


		PlayGamesPlatform.Instance.ShowLeaderboardUI ("LEADERBOARD_ID");

	}

	public void Achivements()
	{
		
		_soundManager.ButtonSound ();
		Social.ShowAchievementsUI (); 

	}

}
