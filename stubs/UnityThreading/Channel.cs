// Stand-in for UnityThreading.Channel<T> (Unity Thread Helper library; not rebuilt): a thread-safe
// queue; Get blocks until a value has been Set.
using System.Collections.Generic;
using System.Threading;

namespace UnityThreading
{
	public class Channel<T>
	{
		private readonly Queue<T> items = new Queue<T>();

		public int Count
		{
			get {
				lock (items)
					return items.Count;
			}
		}

		public void Set(T value)
		{
			lock (items) {
				items.Enqueue(value);
				Monitor.PulseAll(items);
			}
		}

		public T Get()
		{
			lock (items) {
				while (items.Count == 0)
					Monitor.Wait(items);
				return items.Dequeue();
			}
		}

		/// <summary>Waits at most the given time; gives defaultValue when nothing came.</summary>
		public T Get(int timeoutMilliseconds, T defaultValue)
		{
			lock (items) {
				if (items.Count == 0)
					Monitor.Wait(items, timeoutMilliseconds);
				return items.Count == 0 ? defaultValue : items.Dequeue();
			}
		}
	}
}
