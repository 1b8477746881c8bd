/*
 * Static logging helper where info messages are discarded and errors and warnings go to the Unity
 * console.
 */
using UnityEngine;

public class Log
{
    public static string TAG = string.Empty;
    public static bool isDebug = false;

    /// <summary>
    /// The body is empty, so every Log.i call, including those in GiftsPanel, produces no output.
    /// </summary>
    public static void i(string message)
    {
    }

    public static void e(string message)
    {
        // TAG is prepended without a separator; with the default empty TAG the message is
        // unchanged.
        Debug.LogError(TAG + message);
    }

    public static void w(string message)
    {
        Debug.LogWarning(TAG + message);
    }
}
