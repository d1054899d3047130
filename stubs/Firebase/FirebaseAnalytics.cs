// Stand-in for Firebase.Analytics.FirebaseAnalytics and Firebase.Analytics.Parameter (Firebase
// Analytics SDK; not rebuilt): accepts the game's events and properties and sends nothing.
namespace Firebase.Analytics
{
	public class Parameter
	{
		public readonly string Name;
		public readonly object Value;

		public Parameter(string name, string value)
		{
			Name = name;
			Value = value;
		}

		public Parameter(string name, long value)
		{
			Name = name;
			Value = value;
		}

		public Parameter(string name, double value)
		{
			Name = name;
			Value = value;
		}
	}

	public static class FirebaseAnalytics
	{
		public static string EventAppOpen
		{
			get { return "app_open"; }
		}

		public static string ParameterContent
		{
			get { return "content"; }
		}

		public static string UserPropertySignUpMethod
		{
			get { return "sign_up_method"; }
		}

		public static void SetAnalyticsCollectionEnabled(bool enabled)
		{
		}

		public static void SetUserId(string userId)
		{
		}

		public static void SetUserProperty(string name, string property)
		{
		}

		public static void LogEvent(string name, string parameterName, string parameterValue)
		{
		}

		public static void LogEvent(string name, params Parameter[] parameters)
		{
		}
	}
}
