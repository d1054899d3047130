/// <summary>
/// Music state around ads: the music is paused while an ad plays and resumed after it.
/// offSoundOnStart asks a scene to start silent.
/// </summary>
public class TORVOROSoundManager
{
	private static TORVOROSoundManager instance;

	public bool offSoundOnStart;

	private bool isMusicPaused;

	public static TORVOROSoundManager sound()
	{
		if (instance == null)
			instance = new TORVOROSoundManager();
		return instance;
	}

	public void pauseMusic()
	{
		if (isMusicPaused)
			return;
		isMusicPaused = true;
		TORVOROBaseAbstract.d("Music paused");
	}

	public void resumeMusic()
	{
		if (!isMusicPaused)
			return;
		isMusicPaused = false;
		TORVOROBaseAbstract.d("Music resumed");
	}
}
