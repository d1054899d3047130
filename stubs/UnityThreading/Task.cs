// Stand-in for UnityThreading.Task and Task<T> (Unity Thread Helper library; not rebuilt): a unit of
// work that runs once on whatever thread a dispatcher gives it, and can be waited for.
using System;
using System.Threading;

namespace UnityThreading
{
	public class Task
	{
		private Action action;
		private readonly ManualResetEventSlim done = new ManualResetEventSlim(false);

		public Exception Exception { get; private set; }

		public bool IsCompleted
		{
			get { return done.IsSet; }
		}

		protected Task()
		{
		}

		protected Task(Action action)
		{
			this.action = action;
		}

		public static Task Create(Action action)
		{
			return new Task(action);
		}

		protected virtual void Do()
		{
			if (action != null)
				action();
		}

		internal void DoInternal()
		{
			if (IsCompleted)
				return;
			try {
				Do();
			} catch (Exception e) {
				Exception = e;
				Console.WriteLine("UnityThreading task failed: " + e);
			} finally {
				done.Set();
			}
		}

		public void Wait()
		{
			done.Wait();
		}

		public bool Wait(int milliseconds)
		{
			return done.Wait(milliseconds);
		}
	}

	public class Task<T> : Task
	{
		private readonly Func<T> function;
		private T result;

		public Task(Func<T> function)
		{
			this.function = function;
		}

		protected override void Do()
		{
			result = function();
		}

		/// <summary>Waits for the function to have run, then gives what it returned.</summary>
		public T Result
		{
			get {
				Wait();
				return result;
			}
		}
	}
}
