// Stand-in for UnityThreading.DispatcherBase (Unity Thread Helper library; not rebuilt): a queue of
// tasks that ProcessTasks runs on the thread that owns the dispatcher.
using System;
using System.Collections.Generic;

namespace UnityThreading
{
	public abstract class DispatcherBase
	{
		private readonly Queue<Task> tasks = new Queue<Task>();

		public int TaskCount
		{
			get {
				lock (tasks)
					return tasks.Count;
			}
		}

		public Task Dispatch(Action action)
		{
			Task task = Task.Create(action);
			AddTask(task);
			return task;
		}

		public Task<T> Dispatch<T>(Func<T> function)
		{
			Task<T> task = new Task<T>(function);
			AddTask(task);
			return task;
		}

		/// <summary>Throws when the calling thread may not run this dispatcher's tasks.</summary>
		protected virtual void CheckAccessLimitation()
		{
		}

		internal virtual void AddTask(Task task)
		{
			lock (tasks)
				tasks.Enqueue(task);
		}

		/// <summary>Runs the tasks queued before this call; tasks they queue wait for the next call.</summary>
		public void ProcessTasks()
		{
			CheckAccessLimitation();
			int count = TaskCount;
			for (int i = 0; i < count; i++) {
				Task task;
				lock (tasks) {
					if (tasks.Count == 0)
						return;
					task = tasks.Dequeue();
				}
				task.DoInternal();
			}
		}
	}
}
