/*
 * The project's log: debug, warning and error lines, written to the engine's console.
 */
using UnityEngine;

public static class Log
{
    public static void d(string msg)
    {
        Debug.Log(msg);
    }

    public static void w(string msg)
    {
        Debug.LogWarning(msg);
    }

    public static void e(string msg)
    {
        Debug.LogError(msg);
    }
}
