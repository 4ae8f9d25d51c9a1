/*
 * Console logging helpers that join a message and an optional detail with a space; the colored
 * variants wrap the text in Unity rich-text color tags.
 */
using UnityEngine;

public static class FunctionHelper
{
    public static void ShowDebug(object message, object detail = null)
    {
        Debug.Log(JoinMessage(message, detail));
    }

    public static void ShowDebugColor(object message, object detail = null)
    {
        Debug.Log("<color=green>" + JoinMessage(message, detail) + "</color>");
    }

    public static void ShowDebugColorRed(object message, object detail = null)
    {
        Debug.Log("<color=red>" + JoinMessage(message, detail) + "</color>");
    }

    private static string JoinMessage(object message, object detail)
    {
        // A null detail logs the message alone; adding string.Empty turns a null message into an
        // empty string.
        if (detail == null)
        {
            return message + string.Empty;
        }
        return message + " " + detail;
    }
}
