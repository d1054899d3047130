using UnityEngine;

/// <summary>
/// The game's sounds and music, played by name through TORVOROFactorySound (so the sound and music
/// settings apply). The menu scenes have one music and the world scenes another. Sound effects are
/// single plays; nothing is played while the audio is paused for an ad.
/// </summary>
public class FactorySoundManager : TORVOROFactorySound
{
	private const string MUSIC_MENU = "music_menu";
	private const string MUSIC_GAME = "music_game";

	/// <summary>
	/// The music now playing, or null.
	/// </summary>
	private string activeMusic;

	private bool isPaused;

	/// <summary>
	/// The boot scene holds the manager; a scene started without it gets one made here.
	/// </summary>
	public static FactorySoundManager factory()
	{
		if (instance == null)
			new GameObject("FactorySoundManager").AddComponent<FactorySoundManager>();
		return (FactorySoundManager)instance;
	}

	public override void playClickButton()
	{
		play("click_button");
	}

	public override void playCloseButton()
	{
		play("close_button");
	}

	public override void playChangeTab()
	{
		play("change_tab");
	}

	public void playBtnSell()
	{
		play("btn_sell");
	}

	public void playBtnBack()
	{
		play("btn_back");
	}

	public void playThrowItem()
	{
		play("throw_item");
	}

	public void playItemUnavailable()
	{
		play("item_unavailable");
	}

	public void playFoundSomething()
	{
		play("found_something");
	}

	public void playHits()
	{
		play("hits");
	}

	public void playFoundNewItem()
	{
		play("found_new_item");
	}

	public void playExplosionBig()
	{
		play("explosion_big");
	}

	public void playExplosionEnd()
	{
		play("explosion_end");
	}

	public void playFinishMission()
	{
		play("finish_mission");
	}

	/// <summary>
	/// Sound effects are single plays, so no effect or engine sound is left running to stop.
	/// </summary>
	public void stopAllSounds()
	{
	}

	public void stopEngine()
	{
	}

	/// <summary>
	/// Plays the music of the scene with this build index (menu scenes below 2, worlds from 2),
	/// unless it is already playing.
	/// </summary>
	public void updateMusic(int sceneID)
	{
		string music = sceneID < TORVOROLevelConfig.LevelID.InGame ? MUSIC_MENU : MUSIC_GAME;
		if (music == activeMusic || isPaused || Game.config() == null || !Game.config().isMusic)
			return;
		activeMusic = music;
		playMusic(music);
	}

	public void stopMusic()
	{
		activeMusic = null;
	}

	public void pauseAllAudio()
	{
		isPaused = true;
		AudioListener.pause = true;
	}

	public void resumeAllAudio()
	{
		isPaused = false;
		AudioListener.pause = false;
	}

	private void play(string soundName)
	{
		if (isPaused)
			return;
		playSound(soundName);
	}
}
