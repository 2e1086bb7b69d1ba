// Stand-in for Unity's SceneManager: scenes are made by the host's builders (HostHooks.SceneBuilders) at the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    private static readonly List<Scene.Data> loaded = new();
    private static readonly List<AsyncOperation> queue = new();
    private static Scene.Data active, building, ddol;

    static SceneManager() => Reset();

    public static int sceneCount => loaded.Count;
    public static Scene GetSceneAt(int index) => new Scene(loaded[index]);


    public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => LoadSceneAsync(sceneName, mode);

    public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
    {
        // A scene counts as in the build only when the host has a builder for its name, and its
        // content is whatever that builder makes, unlike Unity, which loads saved scene files
        // listed in the build settings.
        return Enqueue(HostHooks.SceneBuilders.ContainsKey(sceneName), sceneName, new AsyncOperation { sceneName = sceneName, mode = mode });
    }

    public static AsyncOperation UnloadSceneAsync(string sceneName)
    {
        var s = loaded.Find(d => d.name == sceneName);
        return Enqueue(s != null && loaded.Count > 1, sceneName, new AsyncOperation { unload = s });
    }

    private static AsyncOperation Enqueue(bool ok, string sceneName, AsyncOperation op)
    {
        if (ok) queue.Add(op);
        else Debug.LogError("Scene '" + sceneName + "' is not in the build settings, not loaded or the last one loaded.");
        return ok ? op : null;
    }

    internal static void Process()
    {
        for (int n = queue.Count; n > 0; n--)
        {
            var op = queue[0];
            if (op.unload == null && !op.allowSceneActivation)
            {
                op.progress = 0.9f;
                return;
            }
            queue.RemoveAt(0);
            if (op.unload != null) Unload(op.unload);
            else Load(op.sceneName, op.mode);
            op.Finish();
        }
    }

    private static void Load(string name, LoadSceneMode mode)
    {
        if (mode == LoadSceneMode.Single) foreach (var s in loaded.ToArray()) Unload(s);
        var (d, outer) = (new Scene.Data { name = name }, building);
        loaded.Add(building = d);
        if (mode == LoadSceneMode.Single || active == null) active = d;
        try
        {
            HostHooks.SceneBuilders[name]();
        }
        catch (Exception e)
        {
            Engine.Log(e);
        }
        building = outer;
    }

    private static void Unload(Scene.Data s)
    {
        foreach (var go in s.roots.ToArray()) Engine.DestroyNow(go);
        loaded.Remove(s);
        if (active == s) active = loaded.Count > 0 ? loaded[0] : null;
    }

    internal static Scene.Data DefaultScene() => building ?? active;

    internal static Scene.Data Ddol() => ddol ??= new Scene.Data { name = "DontDestroyOnLoad" };

    internal static void MoveRoot(GameObject go, Scene.Data scene)
    {
        go.sceneData?.roots.Remove(go);
        (go.sceneData = scene)?.roots.Add(go);
        Engine.RefreshTree(go);
    }

    internal static void Reset()
    {
        loaded.Clear();
        queue.Clear();
        building = ddol = null;
        loaded.Add(active = new Scene.Data { name = "Boot" });
    }
}
