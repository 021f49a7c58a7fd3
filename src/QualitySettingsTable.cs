/*
 * Settings panel that stores a graphics quality choice in PlayerPrefs, marks the chosen button and
 * reloads the AllLevels scene. Buttons 1 to 3 write QualityLevel and LowestGraphics, refresh the
 * marks, call GraphicsSetup.Settings and then reload. Buttons 4 and 5 shrink or grow the panel,
 * and button 6 signs the local user in through Social.
 */
using UnityEngine;
using System.Collections;

public class QualitySettingsTable : MonoBehaviour {

    int qualityLevel;

    public GameObject button1Hide;
    public GameObject button2Hide;
    public GameObject button3Hide;
    GraphicsSetup _graphicsSetup;


    void Start()
    {
        GameObject graphics = GameObject.Find("GraphicsSetup");
        _graphicsSetup = graphics.GetComponent<GraphicsSetup>();
        CheckSettings();
    }


    public void CheckSettings()
    {
        // A missing key reads as 0, so a fresh install shows button 2 as marked.
        qualityLevel = PlayerPrefs.GetInt("QualityLevel");

        button1Hide.SetActive(false);
        button2Hide.SetActive(false);
        button3Hide.SetActive(false);



        // Level 0 marks button 2, level 1 marks button 1 and level 2 marks button 3, matching the
        // values SettingsButton writes. Any other value leaves all three marks hidden.
        if (qualityLevel == 0)
        {
            button2Hide.SetActive(true);
        }
        else if (qualityLevel == 1)
        {
            button1Hide.SetActive(true);
        }
        else if (qualityLevel == 2)
        {
            button3Hide.SetActive(true);
        }
    }


    public void SettingsButton(int buttonID)
    {
        if (buttonID == 1)
        {
            PlayerPrefs.SetInt("QualityLevel", 1);
            // Only button 1 sets LowestGraphics to 1; buttons 2 and 3 reset it to 0.
            PlayerPrefs.SetInt("LowestGraphics", 1);
            CheckSettings();
            _graphicsSetup.Settings();
            // After 0.2 seconds the AllLevels scene loads again, which discards this panel's
            // current state.
            StartCoroutine(ResetLevel());
        }

        

        else if (buttonID == 2)
        {
            PlayerPrefs.SetInt("QualityLevel", 0);
            PlayerPrefs.SetInt("LowestGraphics", 0);
            CheckSettings();
            _graphicsSetup.Settings();
            StartCoroutine(ResetLevel());
        }

        else if (buttonID == 3)
        {
            PlayerPrefs.SetInt("QualityLevel", 2);
            PlayerPrefs.SetInt("LowestGraphics", 0);
            CheckSettings();
            _graphicsSetup.Settings();
            StartCoroutine(ResetLevel());
        }

        else if (buttonID == 4)
        {
            StartCoroutine(SettingsScaleDown());
        }

        else if (buttonID == 5)
        {
            StartCoroutine(SettingsScaleUp());
        }

        else if (buttonID == 6)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Debug.Log("Logged in");
                }
                else
                {
                    Debug.Log("Failed to logged in");
                }
            });
        }

       
    }
   
    IEnumerator SettingsScaleUp()
    {
        float countdownSettings = 0;

        // The uniform scale steps up by 0.1 after each wait, from 0 to about full size.
        // WaitForSeconds resumes no sooner than the next frame, so the animation takes at least
        // eleven frames.
        while (countdownSettings < 1.1f)
        {
            yield return new WaitForSeconds(.01f);
            this.transform.localScale = new Vector3(countdownSettings, countdownSettings, countdownSettings);
            countdownSettings += .1f;
        }
    }


    IEnumerator SettingsScaleDown()
    {
        float countdownSettings = 1;

        while (countdownSettings > -.1f)
        {
            yield return new WaitForSeconds(.01f);
            this.transform.localScale = new Vector3(countdownSettings, countdownSettings, countdownSettings);
            countdownSettings -= .1f;
        }
    }

    IEnumerator ResetLevel()
    {
        yield return new WaitForSeconds(.2f);
        Application.LoadLevel("AllLevels");

    }


}
