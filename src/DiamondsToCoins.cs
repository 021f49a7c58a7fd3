/*
 * Converts diamonds stored in PlayerPrefs into coins at fixed rates when a shop button passes its
 * diamond cost. An accepted purchase writes both balances back to PlayerPrefs, refreshes the two
 * Text labels and plays sounds through the SoundManager, with a short coroutine adding a delayed
 * second sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DiamondsToCoins : MonoBehaviour {

	public SoundManager _soundManager;
	public Text coinsText;
	public Text diamondsText;

	/// <summary>
	/// Only costs 5, 10, 15, 20, 30 and 40 do anything, paying 500, 1000, 2500, 5000, 7500 and
	/// 10000 coins; any other value returns with no change and no sound.
	/// </summary>
	public void Buttons(int cost){

		int diamond = PlayerPrefs.GetInt ("Diamonds");

		if (cost == 5) {

			// A balance equal to the cost is enough: 5 diamonds at cost 5 leaves 0 diamonds and
			// adds 500 coins.
			if (diamond >= cost) {
				diamond -= cost;
				PlayerPrefs.SetInt ("Diamonds", diamond);
				// Coins are read only after the purchase is confirmed, so a failed attempt never
				// touches the "Coins" key.
				int coin = PlayerPrefs.GetInt ("Coins");
				coin += 500;
				PlayerPrefs.SetInt ("Coins", coin);
				diamondsText.text = diamond.ToString ();
				coinsText.text = coin.ToString ();
				_soundManager.ButtonSound ();
				// The button sound plays at once and the power-up sound about 0.15 seconds later.
				StartCoroutine (BuySound ());
			} else {
				// With too few diamonds nothing is saved or redrawn.
				_soundManager.NegativeButtonSound ();
			}
			
		} else if (cost == 10) {

			if (diamond >= cost) {
				diamond -= cost;
				PlayerPrefs.SetInt ("Diamonds", diamond);
				int coin = PlayerPrefs.GetInt ("Coins");
				coin += 1000;
				PlayerPrefs.SetInt ("Coins", coin);
				diamondsText.text = diamond.ToString ();
				coinsText.text = coin.ToString ();
				_soundManager.ButtonSound ();
				StartCoroutine (BuySound ());
			} else {
				_soundManager.NegativeButtonSound ();
			}
			
		} else if (cost == 15) {

			if (diamond >= cost) {
				diamond -= cost;
				PlayerPrefs.SetInt ("Diamonds", diamond);
				int coin = PlayerPrefs.GetInt ("Coins");
				coin += 2500;
				PlayerPrefs.SetInt ("Coins", coin);
				diamondsText.text = diamond.ToString ();
				coinsText.text = coin.ToString ();
				_soundManager.ButtonSound ();
				StartCoroutine (BuySound ());
			} else {
				_soundManager.NegativeButtonSound ();
			}
			
		} else if (cost == 20) {

			if (diamond >= cost) {
				diamond -= cost;
				PlayerPrefs.SetInt ("Diamonds", diamond);
				int coin = PlayerPrefs.GetInt ("Coins");
				coin += 5000;
				PlayerPrefs.SetInt ("Coins", coin);
				diamondsText.text = diamond.ToString ();
				coinsText.text = coin.ToString ();
				_soundManager.ButtonSound ();
				StartCoroutine (BuySound ());
			} else {
				_soundManager.NegativeButtonSound ();
			}
			
		} else if (cost == 30) {

			if (diamond >= cost) {
				diamond -= cost;
				PlayerPrefs.SetInt ("Diamonds", diamond);
				int coin = PlayerPrefs.GetInt ("Coins");
				coin += 7500;
				PlayerPrefs.SetInt ("Coins", coin);
				diamondsText.text = diamond.ToString ();
				coinsText.text = coin.ToString ();
				_soundManager.ButtonSound ();
				StartCoroutine (BuySound ());
			} else {
				_soundManager.NegativeButtonSound ();
			}
			
		} else if (cost == 40) {

			if (diamond >= cost) {
				diamond -= cost;
				PlayerPrefs.SetInt ("Diamonds", diamond);
				int coin = PlayerPrefs.GetInt ("Coins");
				coin += 10000;
				PlayerPrefs.SetInt ("Coins", coin);
				diamondsText.text = diamond.ToString ();
				coinsText.text = coin.ToString ();
				_soundManager.ButtonSound ();
				StartCoroutine (BuySound ());
			} else {
				_soundManager.NegativeButtonSound ();
			}

		}

	}

	/// <summary>
	/// Waits 0.15 seconds of scaled time; it stops if this object is deactivated or destroyed
	/// first.
	/// </summary>
	IEnumerator BuySound(){
		yield return new WaitForSeconds (0.15f);
		_soundManager.PowerUpSound ();
	}

}
