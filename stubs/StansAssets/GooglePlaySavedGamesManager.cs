// Stand-in for GooglePlaySavedGamesManager (Stan's Assets Android Native saved games; not rebuilt):
// each snapshot is a file savedgames/<name>.snap in Application.persistentDataPath holding title,
// description, timestamp, played time and bytes. Saving and loading need the local game service
// (UM_GameServiceManager) to be signed in. Results come through the static events at once.
using System;
using System.Collections.Generic;
using System.IO;
using SA.Common.Pattern;
using UnityEngine;

/// <summary>
/// Snapshots are stored and found by title: FileFor swaps each character that is invalid in file
/// names for '_', so titles that differ only in such characters share one file. Write and Read use
/// the same field order (two length-prefixed strings, two Int64 values, an Int32 byte count, then
/// the bytes), so a change to one must be made to the other. Deleting and resolving a conflict skip
/// the sign-in check.
/// </summary>
public class GooglePlaySavedGamesManager : Singleton<GooglePlaySavedGamesManager>
{
	public static event Action<GP_SpanshotLoadResult> ActionGameSaveResult = delegate { };
	public static event Action<GP_SpanshotLoadResult> ActionGameSaveLoaded = delegate { };
	public static event Action ActionNewGameSaveRequest = delegate { };
	public static event Action<GP_SnapshotConflict> ActionConflict = delegate { };

	private static string Folder
	{
		get { return Path.Combine(Application.persistentDataPath, "savedgames"); }
	}

	private static string FileFor(string name)
	{
		foreach (char c in Path.GetInvalidFileNameChars())
			name = name.Replace(c, '_');
		return Path.Combine(Folder, name + ".snap");
	}

	private static bool SignedIn
	{
		get { return Singleton<UM_GameServiceManager>.Instance.IsConnected; }
	}

	/// <summary>The metadata of every snapshot file, read afresh on each call.</summary>
	public List<GP_SnapshotMeta> AvailableGameSaves
	{
		get {
			List<GP_SnapshotMeta> list = new List<GP_SnapshotMeta>();
			if (!Directory.Exists(Folder))
				return list;
			string[] files = Directory.GetFiles(Folder, "*.snap");
			Array.Sort(files, StringComparer.Ordinal);
			foreach (string file in files) {
				GP_Snapshot snapshot = Read(file);
				if (snapshot != null)
					list.Add(snapshot.meta);
			}
			return list;
		}
	}

	public void CreateNewSnapshot(string name, string description, Texture2D image, byte[] data, long playedTime)
	{
		if (!SignedIn) {
			ActionGameSaveResult(new GP_SpanshotLoadResult(false, "Not signed in to game services", null));
			return;
		}
		GP_SnapshotMeta meta = new GP_SnapshotMeta();
		meta.Title = name;
		meta.Description = description;
		meta.LastModifiedTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		meta.TotalPlayedTime = playedTime;
		GP_Snapshot snapshot = new GP_Snapshot(meta, data ?? new byte[0]);
		try {
			Write(snapshot);
		} catch (Exception e) {
			ActionGameSaveResult(new GP_SpanshotLoadResult(false, "Snapshot not written: " + e.Message, null));
			return;
		}
		ActionGameSaveResult(new GP_SpanshotLoadResult(true, "Snapshot saved: " + name, snapshot));
	}

	public void LoadSpanshotByName(string name)
	{
		if (!SignedIn) {
			ActionGameSaveLoaded(new GP_SpanshotLoadResult(false, "Not signed in to game services", null));
			return;
		}
		GP_Snapshot snapshot = File.Exists(FileFor(name)) ? Read(FileFor(name)) : null;
		if (snapshot == null) {
			ActionGameSaveLoaded(new GP_SpanshotLoadResult(false, "No snapshot named " + name, null));
			return;
		}
		ActionGameSaveLoaded(new GP_SpanshotLoadResult(true, "Snapshot loaded: " + name, snapshot));
	}

	public void DeleteSpanshotByName(string name)
	{
		string file = FileFor(name);
		if (File.Exists(file))
			File.Delete(file);
	}

	internal void ResolveConflict(GP_Snapshot chosen)
	{
		Write(chosen);
		ActionGameSaveLoaded(new GP_SpanshotLoadResult(true, "Conflict resolved: " + chosen.meta.Title, chosen));
	}

	private static void Write(GP_Snapshot snapshot)
	{
		Directory.CreateDirectory(Folder);
		using (BinaryWriter w = new BinaryWriter(File.Create(FileFor(snapshot.meta.Title)))) {
			w.Write(snapshot.meta.Title ?? string.Empty);
			w.Write(snapshot.meta.Description ?? string.Empty);
			w.Write(snapshot.meta.LastModifiedTimestamp);
			w.Write(snapshot.meta.TotalPlayedTime);
			w.Write(snapshot.bytes.Length);
			w.Write(snapshot.bytes);
		}
	}

	/// <summary>Null when the file is not a whole snapshot.</summary>
	private static GP_Snapshot Read(string file)
	{
		try {
			using (BinaryReader r = new BinaryReader(File.OpenRead(file))) {
				GP_SnapshotMeta meta = new GP_SnapshotMeta();
				meta.Title = r.ReadString();
				meta.Description = r.ReadString();
				meta.LastModifiedTimestamp = r.ReadInt64();
				meta.TotalPlayedTime = r.ReadInt64();
				int length = r.ReadInt32();
				byte[] bytes = r.ReadBytes(length);
				if (bytes.Length != length)
					return null;
				return new GP_Snapshot(meta, bytes);
			}
		} catch (IOException) {
			return null;
		}
	}
}
