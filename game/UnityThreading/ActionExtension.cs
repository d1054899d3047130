namespace UnityThreading {
	public static class ActionExtension
	{
		/// <summary>
		/// Dispatches the specified action on the default task distributor UnityThreadHelper.TaskDistributor.
		/// </summary>
		/// <returns>The dispatch operation.</returns>
		/// <param name="that">The action to dispatch.</param>
		public static Task RunAsync (this System.Action that)
		{
			// Returns right away. The action runs on a worker of the shared distributor, so it
			// must not touch Unity objects, which allow only main-thread access.
			return RunAsync(that, UnityThreadHelper.TaskDistributor);
		}

		/// <summary>
		/// Dispatches the specified action through the specified target task distributor.
		/// </summary>
		/// <returns>The dispatch operation.</returns>
		/// <param name="that">The action to dispatch.</param>
		/// <param name="target">The task distributor where the action will dispatched through.</param>
		public static Task RunAsync (this System.Action that, TaskDistributor target)
		{
			// The returned task can be waited on or checked for completion by the caller.
			return target.Dispatch(that);
		}

		/// <summary>
		/// Wraps an action with a task and returns it. The action is not dispatched. Only a wrapper task is created.
		/// </summary>
		/// <returns>The task that wraps the action.</returns>
		/// <param name="that">The action to be wraped with a task.</param>
		public static Task AsTask (this System.Action that)
		{
			// Action tasks are built through Task.Create, while function tasks use the Task<T>
			// constructor; neither is started here.
			return Task.Create(that);
		}

		/// <summary>
		/// Dispatches the specified function on the default task distributor UnityThreadHelper.TaskDistributor.
		/// </summary>
		/// <returns>The dispatch operation.</returns>
		/// <param name="that">The function to dispatch.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		public static Task<T> RunAsync<T> (this System.Func<T> that)
		{
			return RunAsync(that, UnityThreadHelper.TaskDistributor);
		}

		/// <summary>
		/// Dispatches the specified action through the specified target task distributor.
		/// </summary>
		/// <returns>The dispatch operation.</returns>
		/// <param name="that">The function to dispatch.</param>
		/// <param name="target">The task distributor where the function will be dispatched through.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		public static Task<T> RunAsync<T> (this System.Func<T> that, TaskDistributor target)
		{
			// The result is read from the returned task once the function has run on the
			// distributor.
			return target.Dispatch<T>(that);
		}
		
		/// <summary>
		/// Wraps a function with a task and returns it. The function is not dispatched. Only a wrapper task is created.
		/// </summary>
		/// <returns>The task that wraps the function.</returns>
		/// <param name="that">The function to be wraped with a task.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		public static Task<T> AsTask<T> (this System.Func<T> that)
		{
			// Nothing runs until the task is dispatched or run explicitly.
			return new Task<T>(that);
		}
	}
}
