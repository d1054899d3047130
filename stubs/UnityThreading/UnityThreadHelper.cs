// Stand-in for UnityThreadHelper (Unity Thread Helper library; not rebuilt): a hidden object kept
// across scenes whose Update runs the main-thread Dispatcher's queue, plus the shared TaskDistributor.
using UnityEngine;
using UnityThreading;

public class UnityThreadHelper : MonoBehaviour
{
	private static UnityThreadHelper instance;
	private static UnityThreading.Dispatcher dispatcher;
	private static UnityThreading.TaskDistributor taskDistributor;
	private static readonly object sync = new object();

	/// <summary>Made on first use; the thread that first asks is taken as the main thread.</summary>
	public static UnityThreading.Dispatcher Dispatcher
	{
		get {
			EnsureHelper();
			return dispatcher;
		}
	}

	public static UnityThreading.TaskDistributor TaskDistributor
	{
		get {
			lock (sync) {
				if (taskDistributor == null)
					taskDistributor = new UnityThreading.TaskDistributor();
				return taskDistributor;
			}
		}
	}

	private static void EnsureHelper()
	{
		lock (sync) {
			if (dispatcher == null)
				dispatcher = new UnityThreading.Dispatcher();
			if (instance == null) {
				GameObject go = new GameObject("[UnityThreadHelper]");
				instance = go.AddComponent<UnityThreadHelper>();
				DontDestroyOnLoad(go);
			}
		}
	}

	void Update()
	{
		if (dispatcher != null)
			dispatcher.ProcessTasks();
	}
}
