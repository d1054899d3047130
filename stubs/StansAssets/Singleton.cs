// Stand-in for SA.Common.Pattern.Singleton<T> (Stan's Assets common library; not rebuilt): the
// component is made on first use on its own object, kept across scene loads.
using UnityEngine;

namespace SA.Common.Pattern
{
	public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T instance;

		public static T Instance
		{
			get {
				if (instance == null) {
					GameObject go = new GameObject(typeof(T).Name);
					instance = go.AddComponent<T>();
					DontDestroyOnLoad(go);
				}
				return instance;
			}
		}

		public static bool HasInstance
		{
			get { return instance != null; }
		}
	}
}
