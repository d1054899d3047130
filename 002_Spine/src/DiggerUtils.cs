using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// The game's files under persistentDataPath, written with BinaryFormatter: the config, the old
/// save slots (GameData, "/savedGamesN.gd" or ".dat") and the current ones (GameSaveData, the same
/// slot name with ".v2" added). A file is first written beside itself with ".tmp" added and then
/// moved over the old one, so a cut-off write never damages a save. A missing or damaged file
/// reads as null.
/// </summary>
public static class DiggerUtils
{
	private const string CONFIG_FILE = "/configDigger.dat";
	private const string V2_SUFFIX = ".v2";
	private const string TEMP_SUFFIX = ".tmp";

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
		write(gameData, fileName + V2_SUFFIX);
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

	private static void write(object toSave, string fileName)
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
			}
			catch (Exception ex)
			{
				TORVOROBaseAbstract.e("Can't write " + filePath);
				Debug.LogException(ex);
			}
		}
	}
}
