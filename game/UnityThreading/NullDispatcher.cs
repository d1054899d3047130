namespace UnityThreading {
	public class NullDispatcher : DispatcherBase
	{
		public static NullDispatcher Null = new NullDispatcher();
		
		public NullDispatcher()
		{
		}

		protected override void CheckAccessLimitation()
		{
			// Allow everything on null dispatcher.
		}

		/// <summary>
		/// Runs each task at once on the calling thread; nothing is queued.
		/// </summary>
		internal override void AddTask(Task task)
		{
			// Need to run anything on current thread. Okay we're doing it.
			task.DoInternal();
		}
	}
}
