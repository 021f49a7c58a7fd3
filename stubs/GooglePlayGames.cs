// Stand-in for the games service's platform: opening a leaderboard prints a line naming it.
using UnityEngine;

namespace GooglePlayGames {

	public class PlayGamesPlatform {
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform ();

		public void ShowLeaderboardUI (string leaderboardId) => Host.Log ("Leaderboard " + leaderboardId + " shown");
	}
}
