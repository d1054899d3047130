// Stand-in for Firebase.FirebaseApp, Firebase.LogLevel and Firebase.DependencyStatus (Firebase SDK;
// not rebuilt): the dependency check completes at once with Available.
using System.Threading.Tasks;

namespace Firebase
{
	public enum LogLevel
	{
		Verbose,
		Debug,
		Info,
		Warning,
		Error,
		Assert
	}

	public enum DependencyStatus
	{
		Available,
		UnavailableDisabled,
		UnavailableInvalid,
		UnavilableMissing,
		UnavailablePermission,
		UnavailableUpdaterequired,
		UnavailableUpdating,
		UnavailableOther
	}

	public class FirebaseApp
	{
		public static LogLevel LogLevel { get; set; }

		public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
		{
			return Task.FromResult(DependencyStatus.Available);
		}
	}
}
