// Stand-in for UnityThreading.Dispatcher (Unity Thread Helper library; not rebuilt): queues actions
// from any thread; UnityThreadHelper's Update runs them on the main thread once a frame.
namespace UnityThreading
{
	public class Dispatcher : DispatcherBase
	{
	}
}
