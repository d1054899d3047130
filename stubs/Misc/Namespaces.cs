// Stand-in for the namespaces UnityHelpshift (Helpshift SDK), com.adjust.sdk (Adjust SDK) and
// SimpleJSON (SimpleJSON library), none rebuilt: the game only names them in using lines.
namespace UnityHelpshift
{
	internal static class NamespaceMarker
	{
	}
}

namespace com.adjust.sdk
{
	internal static class NamespaceMarker
	{
	}
}

namespace SimpleJSON
{
	internal static class NamespaceMarker
	{
	}
}
