/*
 * Writes a debug-level message to the Android system log through a JNI call to android.util.Log.d,
 * with kit as the tag.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

namespace Fabric.Internal.Runtime {
    public static class Utils {
        public static void Log(string kit, string message)
        {
			// The using block disposes the Java class reference after the single call.
			using (AndroidJavaClass Log = new AndroidJavaClass ("android.util.Log"))
			{
				Log.CallStatic<int>("d", new  object[]{kit,message});
			}
		}
	}
}
