// Stand-in for Unity's Debug: one line per message to standard output, also raised as Application.logMessageReceived.
namespace UnityEngine;

public static class Debug
{
    public static void Log(object message, Object context = null) => Write(LogType.Log, message, "");
    public static void LogWarning(object message, Object context = null) => Write(LogType.Warning, message, "");
    public static void LogError(object message, Object context = null) => Write(LogType.Error, message, "");
    public static void Break() { }

    internal static void Write(LogType type, object message, string stackTrace)
    {
        string text = message?.ToString() ?? "Null";
        System.Console.Out.WriteLine(type == LogType.Log ? text : type + ": " + text);
        Application.Raise(text, stackTrace ?? "", type);
    }
}
