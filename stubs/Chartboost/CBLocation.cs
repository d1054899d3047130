// Stand-in for ChartboostSDK.CBLocation, CBImpressionError and CBClickError (Chartboost SDK; not
// rebuilt): a named ad location and the error kinds the SDK reports.
namespace ChartboostSDK
{
	public class CBLocation
	{
		private readonly string name;

		public static readonly CBLocation Default = new CBLocation("Default");

		private CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public enum CBImpressionError
	{
		Internal,
		InternetUnavailable,
		TooManyConnections,
		WrongOrientation,
		FirstSessionInterstitialsDisabled,
		NetworkFailure,
		NoAdFound,
		SessionNotStarted,
		ImpressionAlreadyVisible,
		NoHostActivity,
		UserCancellation,
		InvalidLocation,
		VideoUnAvailable,
		VideoIdMissing,
		ErrorPlayingVideo,
		InvalidResponse,
		AssetsDownloadFailure,
		ErrorCreatingView,
		ErrorDisplayingView
	}

	public enum CBClickError
	{
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		NoHostActivity,
		Internal
	}
}
