// Stand-in for UM_ShareUtility (Stan's Assets Ultimate Mobile; not rebuilt): prints what the native
// share sheet or mail composer would show.
using System;

public static class UM_ShareUtility
{
	public static void ShareMedia(string caption, string message)
	{
		Console.WriteLine("ShareMedia: caption=" + caption + " message=" + message);
	}

	public static void SendMail(string subject, string body, string recipients)
	{
		Console.WriteLine("SendMail: to=" + recipients + " subject=" + subject + " body=" + body);
	}
}
