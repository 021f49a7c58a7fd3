using UnityEngine;

/// <summary>
/// Plays the music and the sound effects, one AudioSource each. Effects play only while "Sfx" is
/// 0, and the music is heard only while "Music" is 0.
/// </summary>
public class SoundManager : MonoBehaviour {

	public AudioSource music;
	public AudioSource buttonSound;
	public AudioSource negativeButtonSound;
	public AudioSource jumpSound;
	public AudioSource coinSound;
	public AudioSource powerUpSound;
	public AudioSource looseSound;
	public AudioSource shieldHit;
	public AudioSource shieldOn;
	public AudioSource shieldOff;

	void Update () {
		// CanvasManager.MusicOff only stores the flag, so the playing music is muted here.
		music.mute = PlayerPrefs.GetInt ("Music") != 0;
	}

	public void GameStarted () {
		if (PlayerPrefs.GetInt ("Music") == 0) {
			music.loop = true;
			music.Play ();
		}
	}

	public void MusicStop () {
		music.Stop ();
	}

	public void ButtonSound () {
		PlayEffect (buttonSound);
	}

	public void NegativeButtonSound () {
		PlayEffect (negativeButtonSound);
	}

	public void JumpSound () {
		PlayEffect (jumpSound);
	}

	public void CoinSound () {
		PlayEffect (coinSound);
	}

	public void PowerUpSound () {
		PlayEffect (powerUpSound);
	}

	public void LooseSound () {
		PlayEffect (looseSound);
	}

	public void ShieldHit () {
		PlayEffect (shieldHit);
	}

	public void ShieldOn () {
		PlayEffect (shieldOn);
	}

	public void ShieldOff () {
		PlayEffect (shieldOff);
	}

	// A stored "Sfx" of 1 means muted, as CanvasManager.SfxOff writes it.
	void PlayEffect (AudioSource effect) {
		if (PlayerPrefs.GetInt ("Sfx") == 0) {
			effect.Play ();
		}
	}
}
