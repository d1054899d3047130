// Stand-in for GooglePlayResult, GP_SpanshotLoadResult, GP_SnapshotMeta, GP_Snapshot and
// GP_SnapshotConflict (Stan's Assets Android Native saved games; not rebuilt): the records the saved
// games manager passes to its events.
using System.Text;

public class GooglePlayResult
{
	private readonly bool succeeded;
	private readonly string message;

	public GooglePlayResult(bool succeeded, string message)
	{
		this.succeeded = succeeded;
		this.message = message;
	}

	public bool IsSucceeded
	{
		get { return succeeded; }
	}

	public bool IsFailed
	{
		get { return !succeeded; }
	}

	public string Message
	{
		get { return message; }
	}

	public override string ToString()
	{
		return (succeeded ? "SUCCESS" : "FAILED") + ": " + message;
	}
}

public class GP_SpanshotLoadResult : GooglePlayResult
{
	private readonly GP_Snapshot snapshot;

	public GP_SpanshotLoadResult(bool succeeded, string message, GP_Snapshot snapshot) : base(succeeded, message)
	{
		this.snapshot = snapshot;
	}

	/// <summary>The saved or loaded snapshot; null when the call failed.</summary>
	public GP_Snapshot Snapshot
	{
		get { return snapshot; }
	}
}

public class GP_SnapshotMeta
{
	public string Title;
	public string Description;
	/// <summary>Milliseconds since 1970-01-01 UTC.</summary>
	public long LastModifiedTimestamp;
	public long TotalPlayedTime;
}

public class GP_Snapshot
{
	public GP_SnapshotMeta meta;
	public byte[] bytes;

	public GP_Snapshot(GP_SnapshotMeta meta, byte[] bytes)
	{
		this.meta = meta;
		this.bytes = bytes;
	}

	/// <summary>The bytes read as UTF-8 text.</summary>
	public string stringData
	{
		get { return bytes == null ? null : Encoding.UTF8.GetString(bytes); }
	}
}

public class GP_SnapshotConflict
{
	private readonly GP_Snapshot snapshot;
	private readonly GP_Snapshot conflictingSnapshot;

	public GP_SnapshotConflict(GP_Snapshot snapshot, GP_Snapshot conflictingSnapshot)
	{
		this.snapshot = snapshot;
		this.conflictingSnapshot = conflictingSnapshot;
	}

	public GP_Snapshot Snapshot
	{
		get { return snapshot; }
	}

	public GP_Snapshot ConflictingSnapshot
	{
		get { return conflictingSnapshot; }
	}

	/// <summary>Keeps the chosen snapshot as the saved one and reports it loaded.</summary>
	public void Resolve(GP_Snapshot chosen)
	{
		SA.Common.Pattern.Singleton<GooglePlaySavedGamesManager>.Instance.ResolveConflict(chosen);
	}
}
