/*
 * Static helpers with no shared state: device description strings, the Android SDK level read
 * through JNI, time since the Unix epoch in milliseconds, seconds, minutes and whole days, Base64
 * and UTF-8 conversions, a name search over every loaded object, a camera raycast pick, and a
 * scroll view reset delayed by one frame. The epoch helpers subtract from UtcNow, so the local
 * time zone does not affect them; getFormatedRightNowTime uses local time instead.
 */
using System;
using UnityEngine;
using System.Text;

public class BelteRexV2 {

    /// <summary>
    /// Joins name, model, type, OS and unique id with the given separator and logs the result. For
    /// example, a space of " | " gives "name | model | type | os | id".
    /// </summary>
    public static String getDeviceInfoString(String space) {
        String toReturn = SystemInfo.deviceName + space +
            SystemInfo.deviceModel + space +
            SystemInfo.deviceType + space +
            SystemInfo.operatingSystem + space +
            SystemInfo.deviceUniqueIdentifier;

        TORVORO.d("INFO: " + toReturn);

        return toReturn;
    }

    public static int getAndroidSDKLevel() {
        // Makes three JNI calls: it finds the class, then the id of its static int field SDK_INT,
        // then reads that field's value.
        IntPtr version = AndroidJNI.FindClass("android.os.Build$VERSION");
        IntPtr sdk = AndroidJNI.GetStaticFieldID(version, "SDK_INT", "I");
        int sdkLevel = AndroidJNI.GetStaticIntField(version, sdk);
        TORVORO.d("ANDROID VERSION: " + sdkLevel);

        return sdkLevel;
    }

    public static long getTimeInMiliseconds() {
        // Subtracting the epoch from UtcNow gives the time elapsed since the epoch, and the cast
        // to long drops any fraction of a millisecond.
        return (long)(System.DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
    }

    public static long getTimeInSeconds() {
        return (long)(System.DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
    }

    public GameObject GetClickedGameObject() {
        // Builds a ray from camera point of view to the mouse position
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;// Casts the ray and get the first game object hit
        
        // Mathf.Infinity puts no distance limit on the ray. Only the object of the nearest
        // collider hit is returned, and null is returned when the ray hits nothing.
        if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
            return hit.transform.gameObject;
        } else {
            return null;
        }
    }

    public static UnityEngine.Object Find(string name, Type type) {
        // FindObjectsOfTypeAll also returns inactive objects and assets. The first object whose
        // name matches exactly is returned, and null is returned when none matches.
        UnityEngine.Object[] objects = UnityEngine.Resources.FindObjectsOfTypeAll(type);
        foreach (UnityEngine.Object obj in objects) {
            if (obj.name == name) return obj;
        }
        return null;
    }

    public static string Base64Decode(string base64EncodedData) {
        // Throws FormatException for text that is not valid Base64. The decoded bytes are then
        // read as UTF-8.
        var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
        return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
    }

    public static long getTimeInMinutes() {
        // Integer division rounds down, so 119 seconds gives 1 minute.
        return getTimeInSeconds() / 60;
    }

    public static int getTimeInMinutesAsInt() {
        return (int)getTimeInMinutes();
    }

    /// <summary>
    /// Days since the Unix epoch, so a new day gives a new number.
    /// </summary>
    public static int getTodaysDay() {
        // A day is 86400 seconds, so 172800 seconds gives day 2 and 172799 seconds still gives day
        // 1.
        return (int)(getTimeInSeconds() / 86400);
    }

    public static String getDeviceNiceInfoString() {
        return "Device: " + SystemInfo.deviceName + "<br>Model: " + SystemInfo.deviceModel + "<br>Type: " + SystemInfo.deviceType +
            "<br>OS: " + SystemInfo.operatingSystem + "<br>ID: " + SystemInfo.deviceUniqueIdentifier;
    }

    public static byte[] getByteArray(string text) {
        return Encoding.UTF8.GetBytes(text);
    }

    public static string getFormatedRightNowTime() {
        return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    }

    public static byte[] readAllBytes(System.IO.BinaryReader reader) {
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream()) {
            // Copies from the stream's current position to its end, not from its start.
            reader.BaseStream.CopyTo(ms);
            return ms.ToArray();
        }
    }

    /// <summary>
    /// Resets the scroll view one frame later, when its grid has laid out its items.
    /// </summary>
    public static void resetScrollView(MonoBehaviour parent, UIScrollView scrollView) {
        // The coroutine runs on parent, so it stops if parent is disabled or destroyed before the
        // frame passes.
        parent.StartCoroutine(resetScrollViewLater(scrollView));
    }

    private static System.Collections.IEnumerator resetScrollViewLater(UIScrollView scrollView) {
        yield return null;
        // Unity's overloaded == treats a destroyed scroll view as null, so a view destroyed during
        // the waited frame is skipped.
        if (scrollView != null) {
            scrollView.ResetPosition();
        }
    }
}
