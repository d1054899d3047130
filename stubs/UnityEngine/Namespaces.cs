// Stand-in for the Unity namespaces the game names in `using` lines (Unity engine; not rebuilt): UnityEngine.UI and UnityEngine.SocialPlatforms hold nothing the game uses; UnityEngine.Events has Unity's UnityAction delegates.
namespace UnityEngine.UI
{
	internal static class NamespaceMarker
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	internal static class NamespaceMarker
	{
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
