/*
 * Keeps at most one of twelve smoke objects. At LowestGraphics 0 it activates the one indexed by
 * SmokeSelected and destroys the rest; at 1 it destroys all twelve; any other value leaves them
 * all untouched.
 */
using UnityEngine;

public class SmokeScript : MonoBehaviour
{
    public GameObject[] smoke = new GameObject[12];

    int smokeSelected;

	// Use this for initialization
	void Start ()
    {
        int lowest = PlayerPrefs.GetInt("LowestGraphics");


        if (lowest == 0)
        {

            smokeSelected = PlayerPrefs.GetInt("SmokeSelected");

            smoke[smokeSelected].SetActive(true);

            for (int d = 0; d < 12; d++)
            {

                // Compares object references, so any slot holding the same object as the selected
                // one survives.
                if (smoke[d] != smoke[smokeSelected])
                {

                    Destroy(smoke[d]);
                }
            }

        }

        else if (lowest == 1)
        {

            for (int d = 0; d < 12; d++)
            {

                Destroy(smoke[d]);
            }

        }
    }
}
