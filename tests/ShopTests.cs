/*
 * Drives the shop and exchange screens through clicks and checks the saved prefs, on-screen
 * counters and logged sounds that each action leaves. One scenario walks through buying, a refused
 * purchase, selecting, the smoke tab and a reload. A theory probes each price band at its two
 * ends. A last test converts diamonds to coins tier by tier until the balance runs short.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest {

	[Fact]
	public void BuyingHidesAndSavesTheButtonAndSelectingKeepsOneOfEachKind () {
		// Cube 3 lies in the 50-coin band, so 1100 coins drop to 1050 and AchSpend records the 50
		// spent.
		PlayerPrefs.SetInt ("Coins", 1100);
		PlayerPrefs.SetInt ("Diamonds", 10);
		Load ("AllLevels");
		Click ("MainCamera", "Shop");
		Click ("Shop", "BuyButton", 3);
		Assert.Null (Find ("BuyButton3"));
		Assert.Equal (1, Pref ("BuyButton 3"));
		Assert.Equal (1050, Pref ("Coins"));
		Assert.Equal (50, Pref ("AchSpend"));
		Assert.Equal ("1050", Find<Text> ("Coins").text);
		Host.Run (0.2f);
		Assert.Equal (1, Count ("Sound PowerUpSound"));

		// Cube 84 costs 10 diamonds, which empties the balance while AchSpend stays at 50, so
		// diamond purchases are not added to it.
		Click ("Shop", "BuyButton", 84);
		Assert.Equal (0, Pref ("Diamonds"));
		Assert.Equal (50, Pref ("AchSpend"));
		// With no diamonds left the purchase is refused: a negative sound plays, the button stays
		// and its pref remains 0.
		Click ("Shop", "BuyButton", 85);
		Assert.Equal (1, Count ("Sound NegativeButtonSound"));
		Assert.NotNull (Find ("BuyButton85"));
		Assert.Equal (0, Pref ("BuyButton 85"));

		// Selecting 7 after 5 hides only the newer select button and overwrites CubeSelected, so
		// one cube is selected at a time.
		Click ("Shop", "SelectButton", 5);
		Click ("Shop", "SelectButton", 7);
		Assert.NotNull (Find ("SelectButton5"));
		Assert.Null (Find ("SelectButton7"));
		Assert.Equal (new[] { 0, 1, 7 }, new[] { Pref ("SelectButton5"), Pref ("SelectButton7"), Pref ("CubeSelected") });

		Click ("Shop", "ButtonString", "Smoke");
		Assert.Null (Find ("CubesUi"));
		// Smoke 1 costs 500 coins, so 1050 falls to 550 and AchSpend rises from 50 to 550.
		Click ("Shop", "BuySmokeButton", 1);
		Click ("Shop", "SelectSmokeButton", 2);
		Assert.Null (Find ("BuySmoke1"));
		Assert.Null (Find ("SelectSmokeButton2"));
		Assert.Equal (new[] { 550, 550, 2 }, new[] { Pref ("Coins"), Pref ("AchSpend"), Pref ("SmokeSelected") });

		// Reloading shows that the bought and selected states come back from prefs.
		Load ("Shop");
		Assert.Null (Find ("BuyButton3"));
		Assert.Null (Find ("SelectButton7"));
		Click ("Shop", "ButtonString", "Exit");
		Assert.NotNull (Find ("Player"));
	}

	// Cubes 0-11 cost 50 coins, 12-52 100, 53-83 500; 84-95 10 diamonds, 96-103 25, 104-109 50,
	// 110-120 100. Trails 0-5 cost 500 coins, 6-11 10 diamonds.
	[Theory]
	[InlineData ("BuyButton", 0, 11, 50, 0)]
	[InlineData ("BuyButton", 12, 52, 100, 0)]
	[InlineData ("BuyButton", 53, 83, 500, 0)]
	[InlineData ("BuyButton", 84, 95, 0, 10)]
	[InlineData ("BuyButton", 96, 103, 0, 25)]
	[InlineData ("BuyButton", 104, 109, 0, 50)]
	[InlineData ("BuyButton", 110, 120, 0, 100)]
	[InlineData ("BuySmokeButton", 0, 5, 500, 0)]
	[InlineData ("BuySmokeButton", 6, 11, 0, 10)]
	public void PricesGoByIndexBand (string buy, int first, int last, int coins, int diamonds) {
		Load ("Shop");
		ShopMenu shop = Find<ShopMenu> ("Shop");
		foreach (int index in new[] { first, last }) {
			// Each edge index is first tried one unit short, such as 99 coins for cube 12, which
			// must leave it unbought; it is then tried at the exact price, which must buy it and
			// leave 0.
			shop.coins = coins - (coins > 0 ? 1 : 0);
			shop.diamonds = diamonds - (diamonds > 0 ? 1 : 0);
			Click ("Shop", buy, index);
			// Cube prefs keep a space before the index, while smoke prefs do not.
			Assert.Equal (0, Pref ((buy == "BuyButton" ? "BuyButton " : "BuySmoke") + index));
			shop.coins = coins;
			shop.diamonds = diamonds;
			Click ("Shop", buy, index);
			Assert.Equal (1, Pref ((buy == "BuyButton" ? "BuyButton " : "BuySmoke") + index));
			Assert.Equal (new[] { 0, 0 }, new[] { shop.coins, shop.diamonds });
		}
	}

	[Fact]
	public void DiamondsBecomeCoinsByTier () {
		PlayerPrefs.SetInt ("Diamonds", 124);
		Load ("Shop");
		Click ("Shop", "ButtonString", "Ruby");
		int coins = 0;
		// The six tiers take 120 of the 124 diamonds, and the running coin totals are 500, 1500,
		// 4000, 9000, 16500 and 26500.
		int[] tiers = { 5, 10, 15, 20, 30, 40 };
		int[] payouts = { 500, 1000, 2500, 5000, 7500, 10000 };
		for (int i = 0; i < tiers.Length; i++) {
			Click ("Exchange", "Buttons", tiers[i]);
			coins += payouts[i];
			Assert.Equal (coins, Pref ("Coins"));
		}
		Assert.Equal (4, Pref ("Diamonds"));
		Assert.Equal ("4", Find<Text> ("Diamonds").text);
		// With 4 diamonds left the 5 tier is refused, leaving both balances unchanged and playing
		// one negative sound.
		Click ("Exchange", "Buttons", 5);
		Assert.Equal (4, Pref ("Diamonds"));
		Assert.Equal (coins, Pref ("Coins"));
		Assert.Equal (1, Count ("Sound NegativeButtonSound"));
	}
}
