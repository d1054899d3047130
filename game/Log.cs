using UnityEngine;

/// <summary>
/// Thin static wrapper that forwards debug and error text to BelteRex.LogController.
/// </summary>
public class Log
{
	public static void d(string text)
	{
		BelteRex.LogController.logd(text);
	}

	public static void e(string text)
	{
		BelteRex.LogController.loge(text);
	}
}
