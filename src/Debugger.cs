/*
 * Passes an error message straight to Debug.LogError, adding nothing else.
 */
using UnityEngine;

public static class Debugger
{
    public static void LogError(string message)
    {
        Debug.LogError(message);
    }
}
