// Stand-in for UM_Achievement and UltimateMobileSettings (Stan's Assets Ultimate Mobile; not rebuilt):
// the settings keep the list of achievements the game registers.
using System.Collections.Generic;

public class UM_Achievement
{
	public string id;
	public string AndroidId;
	public string IOSId;
}

public class UltimateMobileSettings
{
	private static UltimateMobileSettings instance;

	public readonly List<UM_Achievement> Achievements = new List<UM_Achievement>();

	public static UltimateMobileSettings Instance
	{
		get {
			if (instance == null)
				instance = new UltimateMobileSettings();
			return instance;
		}
	}

	/// <summary>Adds the achievement unless one with the same id is already listed.</summary>
	public void AddAchievement(UM_Achievement achievement)
	{
		foreach (UM_Achievement a in Achievements) {
			if (a.id == achievement.id)
				return;
		}
		Achievements.Add(achievement);
	}
}
