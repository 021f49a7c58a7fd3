/*
 * Applies frame rate, vSync, anti-aliasing and texture resolution from a stored "QualityLevel",
 * keeping this object across scene loads.
 */
using UnityEngine;

public class GraphicsSetup : MonoBehaviour {

	private int qualityLevel;

	void Awake(){

		DontDestroyOnLoad (this.transform.gameObject);

		Settings ();

	}

	public void Settings(){

		qualityLevel = PlayerPrefs.GetInt ("QualityLevel");

		// A missing key reads 0: 60 fps with half-resolution textures; level 1 gives 40 fps and
		// quarter resolution; level 2 syncs to the display at full resolution without changing
		// targetFrameRate. Other values change nothing.
		if (qualityLevel == 0) {
			Application.targetFrameRate = 60;
			QualitySettings.vSyncCount = 0;
			QualitySettings.antiAliasing = 0;
			QualitySettings.masterTextureLimit = 1;
		}
		else if (qualityLevel == 1) {
			Application.targetFrameRate = 40;
			QualitySettings.vSyncCount = 0;
			QualitySettings.antiAliasing = 0;
			QualitySettings.masterTextureLimit = 2;
		} 
		else if (qualityLevel == 2) {
			QualitySettings.vSyncCount = 1;
			QualitySettings.antiAliasing = 0;
			QualitySettings.masterTextureLimit = 0;
		}

	}

}
