/*
 * Static wrappers that send text to the Unity console at log, warning or error level, and log an
 * exception after an optional error message.
 */
using UnityEngine;

namespace BelteRex
{
    public class LogController 
    {
        public static TORVOROLogLevel logLevel = TORVOROLogLevel.logAll;

        public static void logd(string logText)
        {
            // Concatenating with string.Empty turns a null argument into an empty message.
            Debug.Log(string.Empty + logText);
        }

        public static void loge(string logText)
        {
            Debug.LogError(string.Empty + logText);
        }

        public static void logi(string logText)
        {
            Debug.Log(string.Empty + logText);
        }

        public static void logw(string logText)
        {
            Debug.LogWarning(string.Empty + logText);
        }

        public static void logexc(System.Exception e, string excText)
        {
            // With a null message only the exception is logged; otherwise the message appears
            // first, as a separate error entry.
            if (excText != null)
            {
                Debug.LogError(excText);
            }
            Debug.LogException(e);
        }
    }
}
