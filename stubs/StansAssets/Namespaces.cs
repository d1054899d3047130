// Stand-in for the namespaces UM, UM.AndroidNative and AndroidNative (Stan's Assets Ultimate Mobile /
// Android Native; not rebuilt): the game only names them in using lines.
namespace UM
{
	internal static class NamespaceMarker
	{
	}
}

namespace UM.AndroidNative
{
	internal static class NamespaceMarker
	{
	}
}

namespace AndroidNative
{
	internal static class NamespaceMarker
	{
	}
}
