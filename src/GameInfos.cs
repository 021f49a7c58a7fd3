/*
 * Opens and closes an info panel by animating its uniform scale, playing a button sound first.
 * IncInfos and DecInfos each start their own coroutine, and neither stops an animation that is
 * already running.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameInfos : MonoBehaviour
{
	public RectTransform _infosScale;
	public SoundManager _soundManager;

	// Starts Infos Scalling Up
	public void IncInfos()
	{
		_soundManager.ButtonSound();

		StartCoroutine(ScaleUpInfos());
	}

	// Starts Infos Scalling Down
	public void DecInfos()
	{
		_soundManager.ButtonSound();

		StartCoroutine(ScaleDownInfos());
	}

	// Infos Scale Up Animation
	IEnumerator ScaleUpInfos()
	{
		float countdownScale = 0f;
		
		// Starts at 0 and grows by 0.1 after each 0.01 s wait, ending near full size after about
		// eleven steps.
		while (countdownScale < 1.1f)
		{
			yield return new WaitForSeconds(0.01f);
			_infosScale.localScale = new Vector3(countdownScale, countdownScale, countdownScale);
			countdownScale += 0.1f;
		}
	}

	// Infos Scale Down Animation
	IEnumerator ScaleDownInfos()
	{
		float countdownScale = 1;
		
		// Starts at 1 and shrinks by 0.1 after each 0.01 s wait, ending near zero.
		while (countdownScale > -0.1f)
		{
			yield return new WaitForSeconds(0.01f);
			_infosScale.localScale = new Vector3(countdownScale, countdownScale, countdownScale);
			countdownScale -= 0.1f;
		}
	}
}
