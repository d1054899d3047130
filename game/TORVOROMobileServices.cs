using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Online save layer. The online save is one byte array that carries every local save file (the
/// game config, the settings and the game slots), so loading it puts the whole local state back.
/// </summary>
public abstract class TORVOROMobileServices : TORVOROBaseAbstract
{
	private const string SAVES_DIR = "saves/";

	/// <summary>
	/// The save files of the data folder: the configs (gameConfigSave.save, configDigger.dat) and
	/// the game slots (savedGamesN.gd, .gd.v2, old .dat); the log and temporary files stay out.
	/// </summary>
	private static readonly string[] ROOT_SAVES = { "*.save", "*.dat", "*.gd", "*.v2" };

	protected DelegateLoadAction loadDelegate;

	protected TORVOROMobileServices()
	{
	}

	public virtual void loadOnlineGameState()
	{
		callLoadDelegate(false);
	}

	/// <summary>
	/// onLoaded hears once whether the online save was loaded.
	/// </summary>
	public void loadOnlineGameState(DelegateLoadAction onLoaded)
	{
		loadDelegate = onLoaded;
		loadOnlineGameState();
	}

	public virtual void saveOnlineGameState()
	{
	}

	public virtual void callLoadDelegate(bool wasSuccess)
	{
		DelegateLoadAction del = loadDelegate;
		loadDelegate = null;
		if (del != null)
			del(wasSuccess);
	}

	/// <summary>
	/// The save files of the data folder and of its saves folder, named by their path in the data
	/// folder (saves/otherSvg.save), in name order: their count, then name, length and bytes of each.
	/// </summary>
	public virtual byte[] getOnlineSave()
	{
		try
		{
			string root = TORVOROConst.gameSavePath;
			List<string> files = new List<string>();
			if (Directory.Exists(root))
			{
				foreach (string pattern in ROOT_SAVES)
				{
					foreach (string file in Directory.GetFiles(root, pattern))
						files.Add(Path.GetFileName(file));
				}
			}
			if (Directory.Exists(root + SAVES_DIR))
			{
				foreach (string file in Directory.GetFiles(root + SAVES_DIR))
					files.Add(SAVES_DIR + Path.GetFileName(file));
			}
			files.Sort(StringComparer.Ordinal);

			using (MemoryStream stream = new MemoryStream())
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(files.Count);
				foreach (string file in files)
				{
					byte[] bytes = File.ReadAllBytes(root + file);
					writer.Write(file);
					writer.Write(bytes.Length);
					writer.Write(bytes);
				}
				writer.Flush();
				return stream.ToArray();
			}
		}
		catch (Exception ex)
		{
			TORVOROBaseAbstract.e("getOnlineSave - can't pack saves");
			Debug.LogException(ex);
		}
		return null;
	}

	/// <summary>
	/// Writes the carried files over the local ones and reloads the config and the game. Answers
	/// false, leaving the local files alone, when the bytes are not a whole online save.
	/// </summary>
	public virtual bool setOnlineSave(byte[] onlineSave)
	{
		if (onlineSave == null || onlineSave.Length < 4)
			return false;
		Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
		try
		{
			using (MemoryStream stream = new MemoryStream(onlineSave))
			using (BinaryReader reader = new BinaryReader(stream))
			{
				int count = reader.ReadInt32();
				if (count < 0)
					return false;
				for (int i = 0; i < count; i++)
				{
					string name = reader.ReadString();
					int length = reader.ReadInt32();
					byte[] bytes = reader.ReadBytes(length);
					if (!isSaveName(name) || length < 0 || bytes.Length != length)
						return false;
					files[name] = bytes;
				}
				if (stream.Position != stream.Length)
					return false;
			}
		}
		catch (Exception ex)
		{
			TORVOROBaseAbstract.e("setOnlineSave - wrong online save");
			Debug.LogException(ex);
			return false;
		}

		try
		{
			lock (TORVORO.instance().fileLockThis)
			{
				TORVOROFilesUtils.createFolder(TORVOROConst.gameSavePath + SAVES_DIR);
				foreach (KeyValuePair<string, byte[]> file in files)
					File.WriteAllBytes(TORVOROConst.gameSavePath + file.Key, file.Value);
			}
			TORVORO.instance().loadConfig();
			TORVORO.instance().loadGame();
			return true;
		}
		catch (Exception ex)
		{
			TORVOROBaseAbstract.e("setOnlineSave - can't write saves");
			Debug.LogException(ex);
		}
		return false;
	}

	/// <summary>
	/// A file of the data folder or of its saves folder, and nowhere else.
	/// </summary>
	private static bool isSaveName(string name)
	{
		if (name.StartsWith(SAVES_DIR, StringComparison.Ordinal))
			name = name.Substring(SAVES_DIR.Length);
		return name.Length > 0 && name == Path.GetFileName(name) && name != "." && name != "..";
	}
}
