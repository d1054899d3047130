// Stand-in for UnityThreading (Unity Thread Helper library; not rebuilt): lets the game's own
// UnityThreading.NullDispatcher override the internal DispatcherBase.AddTask and call Task.DoInternal.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Game")]
