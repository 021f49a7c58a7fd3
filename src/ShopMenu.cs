/*
 * Runs a shop for 121 cube skins and 12 smoke effects, paid in coins or diamonds. Awake finds each
 * buy and select button by name and hides those whose purchase or selection flag is set in
 * PlayerPrefs, then shows only the cubes panel. BuyButton and BuySmokeButton pick a price from the
 * band the index falls in, then deduct and save the currency, hide the buy button and store a
 * purchase flag. SelectButton and SelectSmokeButton leave exactly one item flagged as selected.
 * ButtonString switches panels or leaves the scene. Start must have run before any coin purchase,
 * because those paths call the achievement manager it looks up.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ShopMenu : MonoBehaviour
{
    /// <summary>
    /// Looked up by name in Start and dereferenced on every successful coin purchase.
    /// </summary>
    AchievementManager _achievementManager;

    public GameObject cubesUi;
    public GameObject coinsUi;
    public GameObject diamondsUi;
    public GameObject smokeUi;

    /// <summary>
    /// Filled by name in Awake and indexed by item number 0–120, in step with boughtCubes and
    /// selectedCube.
    /// </summary>
    public GameObject[] buyButtons;
    public GameObject[] selectButtons;

    public int[] boughtCubes;
    public int[] selectedCube;

    public GameObject[] buySmokeButtons;
    public GameObject[] selectSmokeButtons;

    public int[] boughtSmoke;
    public int[] selectedSmoke;

    public Text coinsText;
    public Text diamondsText;

    public int coins;
    public int diamonds;

    /// <summary>
    /// Working copy of the total coins spent, read from and written back to the AchSpend key on
    /// each coin purchase.
    /// </summary>
    int achSpender;

    public SoundManager _soundManager;

    void Awake() {

        // Every panel is switched on first because GameObject.Find returns only active objects, so
        // buttons inside a hidden panel would not be found.
        cubesUi.SetActive(true);
        coinsUi.SetActive(true);
        diamondsUi.SetActive(true);
        smokeUi.SetActive(true);

        coins = PlayerPrefs.GetInt("Coins");
        coinsText.text = coins.ToString();

        diamonds = PlayerPrefs.GetInt("Diamonds");
        diamondsText.text = diamonds.ToString();

        buyButtons = new GameObject[121];
        selectButtons = new GameObject[121];

        boughtCubes = new int[121];
        selectedCube = new int[121];

        buySmokeButtons = new GameObject[12];
        selectSmokeButtons = new GameObject[12];

        boughtSmoke = new int[12];
        selectedSmoke = new int[12];

        for (int b = 0; b < 121; b++) {

            buyButtons[b] = GameObject.Find("BuyButton" + b);
            selectButtons[b] = GameObject.Find("SelectButton" + b);

            // Purchase keys have a space after BuyButton while selection keys do not, so these
            // strings must match the ones written in BuyButton and SelectButton exactly.
            boughtCubes[b] = PlayerPrefs.GetInt("BuyButton " + b);

            if (boughtCubes[b] > 0) {

                // Hiding a bought item's buy button leaves its select button reachable.
                buyButtons[b].SetActive(false);
            }

            selectedCube[b] = PlayerPrefs.GetInt("SelectButton" + b);

            if (selectedCube[b] > 0) {

                // Hiding the select button marks which item is currently in use.
                selectButtons[b].SetActive(false);
            }
        }

        for (int b = 0; b < 12; b++) {

            buySmokeButtons[b] = GameObject.Find("BuySmoke" + b);
            selectSmokeButtons[b] = GameObject.Find("SelectSmokeButton" + b);

            boughtSmoke[b] = PlayerPrefs.GetInt("BuySmoke" + b);

            if (boughtSmoke[b] > 0) {

                buySmokeButtons[b].SetActive(false);
            }

            selectedSmoke[b] = PlayerPrefs.GetInt("SelectSmokeButton" + b);

            if (selectedSmoke[b] > 0) {

                selectSmokeButtons[b].SetActive(false);
            }
        }

        // With every button cached, only the cubes panel is left visible.
        cubesUi.SetActive(true);
        coinsUi.SetActive(false);
        diamondsUi.SetActive(false);
        smokeUi.SetActive(false);
    }//Awake.

    void Start() {

        GameObject achManager = GameObject.Find("AchievementManager");
        _achievementManager = achManager.GetComponent<AchievementManager>();
    }//Start.

    /// <summary>
    /// The price depends on the index band: 0–11 cost 50 coins, 12–52 cost 100 coins, 53–83 cost
    /// 500 coins, 84–95 cost 10 diamonds, 96–103 cost 25, 104–109 cost 50 and 110–120 cost 100. An
    /// index outside 0–120 buys nothing but still refreshes the labels.
    /// </summary>
    public void BuyButton(int buyBtn) {

        //Cubes.
        if(buyBtn >= 0 && buyBtn <= 11) {

            // Example: with 70 coins, buying item 5 leaves 20 coins, saves Coins and adds 50 to
            // AchSpend.
            if(coins >= 50) {

                buyButtons[buyBtn].SetActive(false);

                PlayerPrefs.SetInt("BuyButton " + buyBtn, 1);

                coins -= 50;

                PlayerPrefs.SetInt("Coins", coins);

                // Spending is added up in PlayerPrefs first, and the achievement manager is
                // notified only when its isConnectedToInternet flag is set.
                achSpender = PlayerPrefs.GetInt("AchSpend");
                achSpender += 50;
                PlayerPrefs.SetInt("AchSpend", achSpender);

                if (_achievementManager.isConnectedToInternet) {
                    _achievementManager.AchivementSpent();
                }

                _soundManager.ButtonSound();

                // Plays a second sound 0.15 seconds after the button sound.
                StartCoroutine(BuySound());
            }
            else {

                // When funds are too low nothing changes; only the negative sound plays.
                _soundManager.NegativeButtonSound();
            }
        }
        else if (buyBtn >= 12 && buyBtn <= 52) {
        
            if (coins >= 100) {

                buyButtons[buyBtn].SetActive(false);

                PlayerPrefs.SetInt("BuyButton " + buyBtn, 1);

                coins -= 100;

                PlayerPrefs.SetInt("Coins", coins);

                achSpender = PlayerPrefs.GetInt("AchSpend");
                achSpender += 100;
                PlayerPrefs.SetInt("AchSpend", achSpender);

                if (_achievementManager.isConnectedToInternet) {
                    _achievementManager.AchivementSpent();
                }

                _soundManager.ButtonSound();

                StartCoroutine(BuySound());
            }
            else {

                _soundManager.NegativeButtonSound();
            }
        }
        else if (buyBtn >= 53 && buyBtn <= 83) {

            if (coins >= 500) {
            
                buyButtons[buyBtn].SetActive(false);

                PlayerPrefs.SetInt("BuyButton " + buyBtn, 1);

                coins -= 500;

                PlayerPrefs.SetInt("Coins", coins);

                achSpender = PlayerPrefs.GetInt("AchSpend");
                achSpender += 500;
                PlayerPrefs.SetInt("AchSpend", achSpender);

                if (_achievementManager.isConnectedToInternet) {
                    _achievementManager.AchivementSpent();
                }

                _soundManager.ButtonSound();

                StartCoroutine(BuySound());
            }
            else {

                _soundManager.NegativeButtonSound();
            }
        }
        else if (buyBtn >= 84 && buyBtn <= 95) {

            // Diamond purchases leave AchSpend and the achievement manager untouched.
            if (diamonds >= 10) {

                buyButtons[buyBtn].SetActive(false);

                PlayerPrefs.SetInt("BuyButton " + buyBtn, 1);

                diamonds -= 10;

                PlayerPrefs.SetInt("Diamonds", diamonds);

                _soundManager.ButtonSound();

                StartCoroutine(BuySound());
            }
            else {

                _soundManager.NegativeButtonSound();
            }
        }
        else if (buyBtn >= 96 && buyBtn <= 103) {

            if (diamonds >= 25) {

                buyButtons[buyBtn].SetActive(false);

                PlayerPrefs.SetInt("BuyButton " + buyBtn, 1);

                diamonds -= 25;

                PlayerPrefs.SetInt("Diamonds", diamonds);

                _soundManager.ButtonSound();

                StartCoroutine(BuySound());
            }
            else {

                _soundManager.NegativeButtonSound();
            }
        }
        else if (buyBtn >= 104 && buyBtn <= 109) {

            if (diamonds >= 50) {

                buyButtons[buyBtn].SetActive(false);

                PlayerPrefs.SetInt("BuyButton " + buyBtn, 1);

                diamonds -= 50;

                PlayerPrefs.SetInt("Diamonds", diamonds);

                _soundManager.ButtonSound();

                StartCoroutine(BuySound());
            }
            else {

                _soundManager.NegativeButtonSound();
            }
        }
        else if (buyBtn >= 110 && buyBtn <= 120) {

            if (diamonds >= 100) {

                buyButtons[buyBtn].SetActive(false);

                PlayerPrefs.SetInt("BuyButton " + buyBtn, 1);

                diamonds -= 100;

                PlayerPrefs.SetInt("Diamonds", diamonds);

                _soundManager.ButtonSound();

                StartCoroutine(BuySound());
            }
            else {

                _soundManager.NegativeButtonSound();
            }
        }

        // The labels are refreshed in every case, including failed and out-of-range purchases.
        coinsText.text = coins.ToString();
        diamondsText.text = diamonds.ToString();
    }//BuyButton.

    public void BuySmokeButton(int buyBtn) {

        // Smoke items 0–5 cost 500 coins and count toward AchSpend, and items 6–11 cost 10
        // diamonds.
        if (buyBtn >= 0 && buyBtn <= 5) {

            if (coins >= 500) {

                buySmokeButtons[buyBtn].SetActive(false);

                PlayerPrefs.SetInt("BuySmoke" + buyBtn, 1);

                coins -= 500;

                PlayerPrefs.SetInt("Coins", coins);

                achSpender = PlayerPrefs.GetInt("AchSpend");
                achSpender += 500;
                PlayerPrefs.SetInt("AchSpend", achSpender);

                if (_achievementManager.isConnectedToInternet) {
                    _achievementManager.AchivementSpent();
                }

                _soundManager.ButtonSound();

                StartCoroutine(BuySound());
            }
            else {

                _soundManager.NegativeButtonSound();
            }
        }
        else if (buyBtn >= 6 && buyBtn <= 11) {

            if (diamonds >= 10) {

                buySmokeButtons[buyBtn].SetActive(false);

                PlayerPrefs.SetInt("BuySmoke" + buyBtn, 1);

                diamonds -= 10;

                PlayerPrefs.SetInt("Diamonds", diamonds);

                _soundManager.ButtonSound();

                StartCoroutine(BuySound());
            }
            else {

                _soundManager.NegativeButtonSound();
            }
        }


        coinsText.text = coins.ToString();
        diamondsText.text = diamonds.ToString();
    }

    public void SelectButton(int selectBtn) {

        // Every cube's selection flag is cleared and every select button shown before the new one
        // is marked, so exactly one flag is 1 afterward. selectBtn must be 0–120, otherwise the
        // array access below throws after the flags have already been cleared.
        for (int s = 0; s < 121; s++) {

            selectButtons[s].SetActive(true);
            PlayerPrefs.SetInt("SelectButton" + s, 0);
        }

        selectButtons[selectBtn].SetActive(false);
        PlayerPrefs.SetInt("SelectButton" + selectBtn, 1);

        // The chosen index is also stored on its own under CubeSelected.
        PlayerPrefs.SetInt("CubeSelected", selectBtn);

        _soundManager.ButtonSound();
    }

    public void SelectSmokeButton(int selectBtn) {

        // Uses the same reset-then-mark pattern for the 12 smoke effects, and saves the index
        // under SmokeSelected, which SmokeScript reads.
        for (int s = 0; s < 12; s++) {
        
            selectSmokeButtons[s].SetActive(true);
            PlayerPrefs.SetInt("SelectSmokeButton" + s, 0);
        }

        selectSmokeButtons[selectBtn].SetActive(false);
        PlayerPrefs.SetInt("SelectSmokeButton" + selectBtn, 1);

        PlayerPrefs.SetInt("SmokeSelected", selectBtn);

        _soundManager.ButtonSound();
    }

    public void ButtonString(string buttonString) {

        // The checks are separate ifs, so an unmatched string does nothing.
        if (buttonString == "Exit") {

            // Exit loads the AllLevels scene.
            Application.LoadLevel("AllLevels");
            _soundManager.ButtonSound();
        }

        if (buttonString == "Cubes") {
             
            cubesUi.SetActive(true);
            coinsUi.SetActive(false);
            diamondsUi.SetActive(false);
            smokeUi.SetActive(false);

            // Each panel switch reloads both currencies from PlayerPrefs, so the labels show the
            // stored totals rather than the fields' current values.
            diamonds = PlayerPrefs.GetInt("Diamonds");
            coins = PlayerPrefs.GetInt("Coins");

            diamondsText.text = diamonds.ToString();
            coinsText.text = coins.ToString();

            _soundManager.ButtonSound();
        }

        if (buttonString == "Coins") {

            cubesUi.SetActive(false);
            coinsUi.SetActive(true);
            diamondsUi.SetActive(false);
            smokeUi.SetActive(false);

            diamonds = PlayerPrefs.GetInt("Diamonds");
            coins = PlayerPrefs.GetInt("Coins");

            diamondsText.text = diamonds.ToString();
            coinsText.text = coins.ToString();

            _soundManager.ButtonSound();
        }

        // The Ruby string opens the diamonds panel.
        if (buttonString == "Ruby") {

            cubesUi.SetActive(false);
            coinsUi.SetActive(false);
            diamondsUi.SetActive(true);
            smokeUi.SetActive(false);

            diamonds = PlayerPrefs.GetInt("Diamonds");
            coins = PlayerPrefs.GetInt("Coins");

            diamondsText.text = diamonds.ToString();
            coinsText.text = coins.ToString();

            _soundManager.ButtonSound();
        }

        if (buttonString == "Smoke") {

            cubesUi.SetActive(false);
            coinsUi.SetActive(false);
            diamondsUi.SetActive(false);
            smokeUi.SetActive(true);

            diamonds = PlayerPrefs.GetInt("Diamonds");
            coins = PlayerPrefs.GetInt("Coins");

            diamondsText.text = diamonds.ToString();
            coinsText.text = coins.ToString();

            _soundManager.ButtonSound();
        }
    }

    /// <summary>
    /// Delays the power-up sound so it follows the button sound of a successful purchase.
    /// </summary>
    IEnumerator BuySound() {

        yield return new WaitForSeconds(0.15f);

        _soundManager.PowerUpSound();
    }

}
