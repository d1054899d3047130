namespace UnityThreading {
	/// <summary>
	/// It's a version of Channel<'T> that simply works with object. It simply helps to work quicker on our simple examples.
	/// </summary>
	public class Channel : Channel<object>
	{
		// There is no need to write anything since all the magic is implemented in Channel<'T> class.
	}
}
