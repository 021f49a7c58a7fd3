/*
 * Turns play statistics stored in PlayerPrefs into achievement reports through Unity's Social API.
 * Start loads 22 unlock flags from PlayerPrefs into an in-memory array. Each public method then
 * reads one counter, walks its tiers in order and reports, at full progress, the first tier that
 * is still locked and whose threshold is met. The report's callback marks that tier unlocked in
 * memory and in PlayerPrefs, so later calls and later sessions skip it. Start must run before the
 * methods, since they index the array it fills, and other code must write the counters under the
 * keys these methods read.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour {

	/// <summary>
	/// Each counter field only holds the value its method last read from PlayerPrefs; no other
	/// member uses it.
	/// </summary>
	private int jumps;
	private int plays;
	private int coinsCollected;
	private int diamondsCollected;
	private int treasureChest;
	private int looseGames;
	private int spend;
	private int revive;
	private bool isWaiting;
	/// <summary>
	/// One flag per achievement, indexed 0 to 21 as the methods use them; 1 means unlocked and 0
	/// means locked.
	/// </summary>
	private int[] AchivementUnlocked = new int [22];
	public bool isConnectedToInternet;

	// Use this for initialization
	void Start () {

		// Only local-area-network reachability sets the flag; carrier data reachability leaves it
		// false.
		if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			isConnectedToInternet = true;
		}


		for (int i = 0; i < 22; i++){
			// PlayerPrefs.GetInt yields 0 for a missing key, so on a first run every achievement
			// starts locked.
			AchivementUnlocked[i] = PlayerPrefs.GetInt("AchivementsUnlocked" + i);
		}

	}

	public void AchivementJumps(){

		jumps = PlayerPrefs.GetInt("AchJumps");

		// The else-if chain reports at most one tier per call. With 3000 jumps and nothing
		// unlocked, the first call reports tier 0. Once its callback has run, the next calls
		// report tiers 1 and then 2, while tiers 3 and 4 wait for 5500 and 12000.
		if(AchivementUnlocked[0] == 0 && jumps >= 250){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_0", 100.0f, (bool success) => {
				// Until this callback runs the flag stays 0, so a call made before then matches
				// the same tier again.
				AchivementUnlocked[0] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked0", 1);
			});
			return;
		}else if(AchivementUnlocked[1] == 0 && jumps >= 550){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_1", 100.0f, (bool success) => {
				AchivementUnlocked[1] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked1", 1);
			});
			return;
		}else if(AchivementUnlocked[2] == 0 && jumps >= 2500){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_2", 100.0f, (bool success) => {
				AchivementUnlocked[2] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked2", 1);
			});
			return;
		}else if(AchivementUnlocked[3] == 0 && jumps >= 5500){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_3", 100.0f, (bool success) => {
				AchivementUnlocked[3] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked3", 1);
			});
			return;
		}else if(AchivementUnlocked[4] == 0 && jumps >= 12000){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_4", 100.0f, (bool success) => {
				AchivementUnlocked[4] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked4", 1);
			});
			return;
		}	
	}
	public void AchivementPlays(){

		// Flags 5 to 7 follow the same one-tier-per-call walk, keyed on the AchPlays count.
		plays = PlayerPrefs.GetInt("AchPlays");
		if(AchivementUnlocked[5] == 0 && plays >= 55){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_5", 100.0f, (bool success) => {
				AchivementUnlocked[5] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked5", 1);
			});
			return;
		}else if(AchivementUnlocked[6] == 0 && plays >= 255){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_6", 100.0f, (bool success) => {
				AchivementUnlocked[6] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked6", 1);
			});
			return;
		}else if(AchivementUnlocked[7] == 0 && plays >= 255){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_7", 100.0f, (bool success) => {
				AchivementUnlocked[7] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked7", 1);
			});
			return;
		}	


	}
	public void AchivementCoins(){

		// Flags 8 to 10: with 4000 coins, the first two calls unlock the 1000 and 3500 tiers, and
		// the 9000 tier stays locked.
		coinsCollected = PlayerPrefs.GetInt("AchCoins");
		if(AchivementUnlocked[8] == 0 && coinsCollected >= 1000){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_8", 100.0f, (bool success) => {
				AchivementUnlocked[8] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked8", 1);
			});
			return;
		}else if(AchivementUnlocked[9] == 0 && coinsCollected >= 3500){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_9", 100.0f, (bool success) => {
				AchivementUnlocked[9] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked9", 1);
			});
			return;
		}else if(AchivementUnlocked[10] == 0 && coinsCollected >= 9000){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_10", 100.0f, (bool success) => {
				AchivementUnlocked[10] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked10", 1);
			});
			return;
		}	

	}
	public void AchivementDiamonds(){

		// Flags 11 to 13, at 15, 30 and 60 diamonds, still one tier per call.
		diamondsCollected = PlayerPrefs.GetInt("AchDiamonds");
		if(AchivementUnlocked[11] == 0 && diamondsCollected >= 15){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_11", 100.0f, (bool success) => {
				AchivementUnlocked[11] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked11", 1);
			});
			return;
		}else if(AchivementUnlocked[12] == 0 && diamondsCollected >= 30){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_12", 100.0f, (bool success) => {
				AchivementUnlocked[12] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked12", 1);
			});
			return;
		}else if(AchivementUnlocked[13] == 0 && diamondsCollected >= 60){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_13", 100.0f, (bool success) => {
				AchivementUnlocked[13] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked13", 1);
			});
			return;
		}	

	}
	public void AchivementChest(){

		// Flags 14 to 16: a count below 5 matches no tier, so the call does nothing.
		treasureChest = PlayerPrefs.GetInt("AchTreasure");
		if(AchivementUnlocked[14] == 0 && treasureChest >= 5){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_14", 100.0f, (bool success) => {
				AchivementUnlocked[14] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked14", 1);
			});
			return;
		}else if(AchivementUnlocked[15] == 0 && treasureChest >= 15){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_15", 100.0f, (bool success) => {
				AchivementUnlocked[15] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked15", 1);
			});
			return;
		}else if(AchivementUnlocked[16] == 0 && treasureChest >= 30){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_16", 100.0f, (bool success) => {
				AchivementUnlocked[16] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked16", 1);
			});
			return;
		}	

	}
	public void AchivementLoose(){

		// Flags 17 to 19: each call unlocks the lowest still-locked flag once the count reaches
		// 150.
		looseGames = PlayerPrefs.GetInt("AChLoose");
		if(AchivementUnlocked[17] == 0 && looseGames >= 150){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_17", 100.0f, (bool success) => {
				AchivementUnlocked[17] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked17", 1);
			});
			return;
		}else if(AchivementUnlocked[18] == 0 && looseGames >= 150){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_18", 100.0f, (bool success) => {
				AchivementUnlocked[18] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked18", 1);
			});
			return;
		}else if(AchivementUnlocked[19] == 0 && looseGames >= 150){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_19", 100.0f, (bool success) => {
				AchivementUnlocked[19] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked19", 1);
			});
			return;
		}	

	}
	public void AchivementSpent(){

		spend = PlayerPrefs.GetInt("AchSpend");
		// A single tier: flag 20, once the stored spend reaches 5000.
		if(AchivementUnlocked[20] == 0 && spend >= 5000){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_20", 100.0f, (bool success) => {
				AchivementUnlocked[20] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked20", 1);
			});
			return;
		}		

	}
	public void AchivementRevive(){

		revive = PlayerPrefs.GetInt("AchRevive");
		// A single tier on flag 21, reached at 10 revives.
		if(AchivementUnlocked[21] == 0 && revive >= 10){
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_21", 100.0f, (bool success) => {
				AchivementUnlocked[21] = 1;
				PlayerPrefs.SetInt("AchivementsUnlocked21", 1);
			});
			return;
		}		


	}
}
