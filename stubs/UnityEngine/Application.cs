// Stand-in for Unity's Application: always playing; OpenURL only logs the address.
namespace UnityEngine;

public static class Application
{
    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    public static event LogCallback logMessageReceived;

    public static bool isPlaying => true;

    public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

    internal static void Raise(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);
}
