using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// The game's files under persistentDataPath, written with BinaryFormatter: the config, the old
/// save slots (GameData, "/savedGamesN.gd" or ".dat") and the current ones (GameSaveData, the same
/// slot name with ".v2" added). A file is first written beside itself with ".tmp" added and then
/// moved over the old one, so a cut-off write never damages a save. A missing or damaged file
/// reads as null. A written slot's world and date go to PlayerPrefs for the slot lists.
/// </summary>
public static class DiggerUtils
{
	private const string CONFIG_FILE = "/configDigger.dat";
	private const string V2_SUFFIX = ".v2";
	private const string TEMP_SUFFIX = ".tmp";
	private const string SLOT_PREFIX = "savedGames";

	private static readonly object fileLock = new object();

	public static Config Load()
	{
		return read<Config>(CONFIG_FILE);
	}

	public static void Save(Config config)
	{
		if (config == null)
			return;
		write(config, CONFIG_FILE);
	}

	public static bool fileExist(string fileName)
	{
		return File.Exists(path(fileName));
	}

	public static GameData LoadGame(string fileName)
	{
		return read<GameData>(fileName);
	}

	public static bool fileExistV2(string fileName)
	{
		return File.Exists(path(fileName + V2_SUFFIX));
	}

	public static void SaveGameV2(GameSaveData gameData, string fileName)
	{
		if (gameData == null)
			return;
		if (write(gameData, fileName + V2_SUFFIX))
			recordSlot(gameData, fileName);
	}

	/// <summary>
	/// The slot lists (ButtonLoadGameScript, BtnChoseSavePosScript) read a slot's world and date
	/// under the button index, the slot number less one.
	/// </summary>
	private static void recordSlot(GameSaveData gameData, string fileName)
	{
		string name = Path.GetFileNameWithoutExtension(fileName);
		int slot;
		if (!name.StartsWith(SLOT_PREFIX, StringComparison.Ordinal) || !int.TryParse(name.Substring(SLOT_PREFIX.Length), out slot))
			return;
		PlayerPrefs.SetInt("save_world_" + (slot - 1), gameData.worldTypeID);
		PlayerPrefs.SetString("save_date_" + (slot - 1), DateTime.Now.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
		PlayerPrefs.Save();
	}

	public static GameSaveData LoadGameV2(string fileName)
	{
		return read<GameSaveData>(fileName + V2_SUFFIX);
	}

	/// <summary>
	/// Deletes the temporary files a cut-off write left behind.
	/// </summary>
	public static void TemporaryRemove()
	{
		lock (fileLock)
		{
			try
			{
				foreach (string tmp in Directory.GetFiles(Application.persistentDataPath, "*" + TEMP_SUFFIX))
				{
					TORVOROBaseAbstract.d("Removing temporary file " + tmp);
					File.Delete(tmp);
				}
			}
			catch (Exception ex)
			{
				Debug.LogException(ex);
			}
		}
	}

	private static string path(string fileName)
	{
		if (!fileName.StartsWith("/"))
			fileName = "/" + fileName;
		return Application.persistentDataPath + fileName;
	}

	private static T read<T>(string fileName) where T : class
	{
		string filePath = path(fileName);
		lock (fileLock)
		{
			if (!File.Exists(filePath))
				return null;
			try
			{
				using (FileStream file = File.Open(filePath, FileMode.Open, FileAccess.Read))
				{
					BinaryFormatter bf = new BinaryFormatter();
					return bf.Deserialize(file) as T;
				}
			}
			catch (Exception ex)
			{
				TORVOROBaseAbstract.e("Can't read " + filePath + ": " + ex.Message);
			}
		}
		return null;
	}

	private static bool write(object toSave, string fileName)
	{
		string filePath = path(fileName);
		string tmpPath = filePath + TEMP_SUFFIX;
		lock (fileLock)
		{
			try
			{
				using (FileStream file = File.Create(tmpPath))
				{
					BinaryFormatter bf = new BinaryFormatter();
					bf.Serialize(file, toSave);
				}
				File.Move(tmpPath, filePath, true);
				return true;
			}
			catch (Exception ex)
			{
				TORVOROBaseAbstract.e("Can't write " + filePath);
				Debug.LogException(ex);
			}
		}
		return false;
	}
}
