/*
 * Checks the sound manager's two toggles and its music start and stop calls by reading the logged
 * sound lines and the state of the music source.
 */
using UnityEngine;
using Xunit;

public class SoundTests : GameTest {

	[Fact]
	public void SfxAndMusicTogglesSilenceTheEffectsAndMuteTheMusic () {
		Load ("AllLevels");
		SoundManager sound = Find<SoundManager> ("SoundManager");
		Click ("Player", "StartGame");
		Assert.True (sound.music.isPlaying && sound.music.loop);

		// Turning effects off stores 1 in Sfx, and while they are off, a jump, a coin and the
		// pause click log nothing.
		Click ("Canvas", "SfxOff");
		Assert.Equal (1, Pref ("Sfx"));
		Assert.NotNull (Find ("SfxOffIcon"));
		Host.lines.Clear ();
		sound.JumpSound ();
		sound.CoinSound ();
		Click ("Canvas", "PauseButton");
		Assert.Empty (Host.lines);

		// Switching effects back on logs the toggle's own button sound.
		Click ("Canvas", "SfxOff");
		Assert.Null (Find ("SfxOffIcon"));
		Assert.Equal (new[] { "Sound ButtonSound" }, Host.lines);
		sound.JumpSound ();
		Assert.Equal (1, Count ("Sound JumpSound"));

		Click ("Canvas", "MusicOff");
		Assert.True (sound.music.mute);
		Assert.NotNull (Find ("MusicOffIcon"));
		Click ("Canvas", "MusicOff");
		Assert.False (sound.music.mute);
		Assert.True (sound.music.isPlaying);
	}

	[Fact]
	public void MusicStartsOnlyWhenTheFlagAllowsAndStopsAtDeath () {
		// A Music pref of 1 keeps GameStarted from starting the music, and with 0, MusicStop still
		// leaves it stopped.
		PlayerPrefs.SetInt ("Music", 1);
		Load ("AllLevels");
		SoundManager sound = Find<SoundManager> ("SoundManager");
		sound.GameStarted ();
		Assert.False (sound.music.isPlaying);

		PlayerPrefs.SetInt ("Music", 0);
		sound.GameStarted ();
		sound.MusicStop ();
		Assert.False (sound.music.isPlaying);
	}
}
