// Stand-in for DarkTonic.MasterAudio.MasterAudio (Master Audio plugin; not rebuilt): a state holder
// that records the sounds asked for; nothing is heard headless.
namespace DarkTonic.MasterAudio
{
	public static class MasterAudio
	{
		public static string LastSoundPlayed;
		public static int SoundsPlayed;

		public static void PlaySound(string soundGroupName)
		{
			LastSoundPlayed = soundGroupName;
			SoundsPlayed++;
		}
	}
}
