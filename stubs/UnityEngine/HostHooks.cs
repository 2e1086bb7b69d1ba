// Not Unity API: what the host uses to play Unity's part (frames, scene builders, app pause, taps, stored prefs, reset).
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class HostHooks
{
    public static readonly Dictionary<string, Action> SceneBuilders = new();

    public static void RunFrame(float unscaledSeconds) => Engine.RunFrame(unscaledSeconds);
    public static void SendApplicationPause(bool paused) => Engine.SendAll("OnApplicationPause", paused);
    public static void PressMouseButton() => Input.pending = true;
    public static void LoadPlayerPrefs(string path) => PlayerPrefs.Load(path);

    public static void Reset()
    {
        Engine.Reset();
        SceneManager.Reset();
        PlayerPrefs.values.Clear();
        PlayerPrefs.path = null;
        RemoteSettings.values.Clear();
        Resources.cache.Clear();
        Time.Reset();
        Input.pending = Input.down = false;
        Random.InitState(0);
    }
}
