// Stand-in for AN_ManifestPermission, PermissionsManager and MNAndroidDialog (Stan's Assets Android
// Native and Mobile Native popups; not rebuilt): a desktop has its storage, so permissions are
// granted; a native dialog prints what it shows.
using System;

public enum AN_ManifestPermission
{
	READ_EXTERNAL_STORAGE,
	WRITE_EXTERNAL_STORAGE
}

public static class PermissionsManager
{
	public static bool IsPermissionGranted(AN_ManifestPermission permission)
	{
		return true;
	}
}

public class MNAndroidDialog
{
	public readonly string title;
	public readonly string message;

	private MNAndroidDialog(string title, string message)
	{
		this.title = title;
		this.message = message;
	}

	public static MNAndroidDialog Create(string title, string message)
	{
		Console.WriteLine("MNAndroidDialog: title=" + title + " message=" + message);
		return new MNAndroidDialog(title, message);
	}
}
