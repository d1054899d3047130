using UnityEngine;

namespace BelteRex
{
    public class LogController 
    {
        public static LOG_LEVELS logLevel = LOG_LEVELS.logAll;

        public static void logd(string logText)
        {
            // Concatenating with string.Empty turns a null argument into an empty message.
            Debug.Log(string.Empty + logText);
        }

        public static void loge(string logText)
        {
            Debug.LogError(string.Empty + logText);
        }
    }
}
