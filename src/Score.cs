/*
 * Tracks the run score, best score, coins and diamonds, mirroring each value into a main and a
 * shadow Text label and saving it to PlayerPrefs. Start loads the stored values and fills the
 * labels. The increase methods and Chest change a counter, refresh its labels and save it.
 * ScoreIncrease and ScorePowerUp share the same best-score update path.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    /// <summary>
    /// Loaded once in Start and never refreshed, so later comparisons use that starting value even
    /// after the stored key has grown past it.
    /// </summary>
    public int highestScore;
    public int score;
    int coins;
    int diamonds;

    Text _text;
    public Text _textShadow;

    public Text _textScoreGO;
    public Text _textShadowScoreGO;

    public Text _textHighScoreGO;
    public Text _textShadowHighScoreGO;

    public Text _textCoins;
    public Text _textShadowCoins;

    public Text _textDiamonds;
    public Text _textShadowDiamonds;

    int saveSystem;

    void Start()
    {
        // A nonzero SaveMe value resumes the score stored under ScoreSaveMe instead of starting at
        // zero.
        saveSystem = PlayerPrefs.GetInt("SaveMe");

        if (saveSystem != 0) {
            score = PlayerPrefs.GetInt("ScoreSaveMe");

            // The coroutine writes the labels after 0.5 seconds, by which time _text has been
            // assigned further down in Start.
            StartCoroutine(DelayScore());
        }

        _text = GetComponent<Text>();

        highestScore = PlayerPrefs.GetInt("HighestScore");

        coins = PlayerPrefs.GetInt("Coins");
        diamonds = PlayerPrefs.GetInt("Diamonds");

        _textCoins.text = coins.ToString();
        _textShadowCoins.text = coins.ToString();

        _textDiamonds.text = diamonds.ToString();
        _textShadowDiamonds.text = diamonds.ToString();

        _textHighScoreGO.text = highestScore.ToString();
        _textShadowHighScoreGO.text = highestScore.ToString(); 
    }

    public void ScoreIncrease()
    {
        score = score + 1;
        
        _text.text = score.ToString();
        _textShadow.text = score.ToString();

        _textScoreGO.text = score.ToString();
        _textShadowScoreGO.text = score.ToString();

        // Because highestScore keeps its Start value, every gain from the point the score reaches
        // it rewrites the key. For example, with a starting best of 10, reaching 10 saves 10 and
        // reaching 11 saves 11.
        if (score >= highestScore) {

            PlayerPrefs.SetInt("HighestScore", score);
        }

        // Reads the stored value back, so the labels show the saved best even when this run is
        // below it.
        int high = PlayerPrefs.GetInt("HighestScore");

        _textHighScoreGO.text = high.ToString();
        _textShadowHighScoreGO.text = high.ToString();
    }

    public void CoinsIncrease()
    {
        coins = coins + 1;

        _textCoins.text = coins.ToString();
        _textShadowCoins.text = coins.ToString();

        PlayerPrefs.SetInt("Coins", coins);
    }

    public void DiamondsIncrease()
    {
        diamonds = diamonds + 1;

        _textDiamonds.text = diamonds.ToString();
        _textShadowDiamonds.text = diamonds.ToString();

        PlayerPrefs.SetInt("Diamonds", diamonds);
    }

    public void Chest() {

        // Grants a fixed 500 coins and 2 diamonds, then saves both.
        coins += 500;
        diamonds += 2;

        _textCoins.text = coins.ToString();
        _textShadowCoins.text = coins.ToString();

        _textDiamonds.text = diamonds.ToString();
        _textShadowDiamonds.text = diamonds.ToString();

        PlayerPrefs.SetInt("Coins", coins);
        PlayerPrefs.SetInt("Diamonds", diamonds);
    }

    public void ScorePowerUp() {

        score = score + 50;

        _text.text = score.ToString();
        _textShadow.text = score.ToString();

        _textScoreGO.text = score.ToString();
        _textShadowScoreGO.text = score.ToString();

        if (score >= highestScore) {

            PlayerPrefs.SetInt("HighestScore", score);
        }

        int high = PlayerPrefs.GetInt("HighestScore");

        _textHighScoreGO.text = high.ToString();
        _textShadowHighScoreGO.text = high.ToString();
    }

    IEnumerator DelayScore()
    {
        yield return new WaitForSeconds(0.5f);

        _text.text = score.ToString();
        _textShadow.text = score.ToString();
    }
}
