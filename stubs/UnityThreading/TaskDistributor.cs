// Stand-in for UnityThreading.TaskDistributor (Unity Thread Helper library; not rebuilt): runs each
// dispatched task on a background thread of the .NET thread pool.
using System.Threading;

namespace UnityThreading
{
	public class TaskDistributor : DispatcherBase
	{
		internal override void AddTask(Task task)
		{
			ThreadPool.QueueUserWorkItem(delegate { task.DoInternal(); });
		}
	}
}
