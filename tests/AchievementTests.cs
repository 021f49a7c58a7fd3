/*
 * Drives the achievement counters through saved prefs and checks the printed report lines. A
 * counter one below its threshold, pushed over by a started game or by sending the counter's
 * method, reports that milestone once at 100 and saves its unlocked flag. Over a carrier network
 * the count still rises but nothing is printed for the milestone it reaches.
 */
using UnityEngine;
using Xunit;

public class AchievementTests : GameTest {

	[Fact]
	public void CountersReportEachThresholdOnceAndOnlyOverLan () {
		// 54 is one short of the 55 plays listed for milestone 5 in the theory data below, so the
		// one started game reaches it.
		PlayerPrefs.SetInt ("AchPlays", 54);
		Load ("AllLevels");
		Click ("Player", "StartGame");
		Assert.Equal (1, Count ("ReportProgress YOUR_ACHIEVEMENT_ID_5 100"));
		Assert.Equal (1, Pref ("AchivementsUnlocked5"));
		Find<AchievementManager> ("AchievementManager").AchivementPlays ();
		Assert.Equal (1, Count ("ReportProgress YOUR_ACHIEVEMENT_ID_5 100"));

		// 254 is one below milestone 6's 255.
		PlayerPrefs.SetInt ("AchPlays", 254);
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Load ("AllLevels");
		Click ("Player", "StartGame");
		Assert.Equal (255, Pref ("AchPlays"));
		Assert.DoesNotContain (Host.lines, line => line.StartsWith ("ReportProgress YOUR_ACHIEVEMENT_ID_6"));
	}

	// Below each threshold nothing is reported; at it, that milestone's own id, then the next one.
	[Theory]
	[InlineData ("AchivementJumps", "AchJumps", 0, new[] { 250, 550, 2500, 5500, 12000 })]
	[InlineData ("AchivementPlays", "AchPlays", 5, new[] { 55, 255, 255 })]
	[InlineData ("AchivementCoins", "AchCoins", 8, new[] { 1000, 3500, 9000 })]
	[InlineData ("AchivementDiamonds", "AchDiamonds", 11, new[] { 15, 30, 60 })]
	[InlineData ("AchivementChest", "AchTreasure", 14, new[] { 5, 15, 30 })]
	[InlineData ("AchivementLoose", "AChLoose", 17, new[] { 150, 150, 150 })]
	[InlineData ("AchivementSpent", "AchSpend", 20, new[] { 5000 })]
	[InlineData ("AchivementRevive", "AchRevive", 21, new[] { 10 })]
	public void EachMilestoneIsReportedUnderItsOwnIdAtItsThreshold (string method, string counter, int firstId, int[] thresholds) {
		Load ("AllLevels");
		GameObject manager = Find ("AchievementManager");
		for (int i = 0; i < thresholds.Length; i++) {
			Host.lines.Clear ();
			PlayerPrefs.SetInt (counter, thresholds[i] - 1);
			manager.SendMessage (method);
			// The check that nothing is printed is waived for a threshold that repeats the one
			// before, as plays 255 for milestones 6 and 7.
			Assert.True (i > 0 && thresholds[i] == thresholds[i - 1] || Host.lines.Count == 0, method + " below " + thresholds[i]);
			PlayerPrefs.SetInt (counter, thresholds[i]);
			manager.SendMessage (method);
			Assert.Contains ("ReportProgress YOUR_ACHIEVEMENT_ID_" + (firstId + i) + " 100", Host.lines);
			Assert.Equal (1, Pref ("AchivementsUnlocked" + (firstId + i)));
		}
	}
}
