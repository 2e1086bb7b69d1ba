using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays Unity's part for the game: boots it and turns the command language into frames, taps, clicks and app pauses.
public static class GameHost
{
    public const float FRAME = 1f / 60f;

    static List<KeyValuePair<FieldInfo, object>> initialStatics;

    /// <summary>
    /// Starts the game afresh: clears the engine, puts the game's static fields back as they were at the
    /// first boot, reads PlayerPrefs from prefsPath (written by quit), registers the scene builders and
    /// enables the boot objects, whose GameDirector loads the first scene.
    /// </summary>
    public static void Boot(string prefsPath)
    {
        HostHooks.Reset();
        RestoreStatics();
        HostHooks.LoadPlayerPrefs(prefsPath);
        Scenes.Register();
        Scenes.BuildBoot();
    }

    /// <summary>Runs one command line and returns what it prints (several lines, or "" when it prints nothing).</summary>
    public static string Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length == 0 ? "" : words.Length == 1 ? words[0] : words[0] + " _";
        float seconds = 0;
        if (command == "wait _" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Wait(seconds);
        else if (command == "tap") Tap();
        else if (command == "click _") return Click(words[1]);
        else if (command == "pause" || command == "resume") HostHooks.SendApplicationPause(command == "pause");
        else if (command == "show") return Show();
        else if (command == "quit") PlayerPrefs.Save();
        else if (command != "") return "unknown command: " + line.Trim();
        return "";
    }

    /// <summary>The player's tap: the mouse button is down during the frame this runs.</summary>
    public static void Tap()
    {
        HostHooks.PressMouseButton();
        HostHooks.RunFrame(FRAME);
    }

    /// <summary>Runs frames of 1/60 s of unscaled time.</summary>
    public static void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / FRAME); i > 0; i--)
        {
            HostHooks.RunFrame(FRAME);
        }
    }

    /// <summary>Calls the public method (Type.Method or Method) on the first active component that has it, or a static one.</summary>
    public static string Click(string name)
    {
        int dot = name.LastIndexOf('.');
        string typeName = dot < 0 ? null : name.Substring(0, dot);
        string methodName = name.Substring(dot + 1);
        foreach (MonoBehaviour b in ActiveBehaviours())
        {
            MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
            if (m != null && (typeName == null || b.GetType().Name == typeName))
            {
                return Invoke(m, b);
            }
        }
        Type type = typeName == null ? null : typeof(GameDirector).Assembly.GetType(typeName);
        MethodInfo s = type?.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static, Type.EmptyTypes);
        return s != null ? Invoke(s, null) : "nothing active has " + name;
    }

    /// <summary>The loaded scenes, then "path: text" for every active CustomFontText and Text.</summary>
    public static string Show()
    {
        StringBuilder sb = new StringBuilder("scenes:");
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            sb.Append(' ').Append(SceneManager.GetSceneAt(i).name);
        }
        foreach (GameObject root in Roots())
        {
            ShowTexts(root.transform, root.name, sb);
        }
        return sb.ToString();
    }

    static void ShowTexts(Transform t, string path, StringBuilder sb)
    {
        if (!t.gameObject.activeInHierarchy) return;
        CustomFontText font = t.GetComponent<CustomFontText>();
        Text text = t.GetComponent<Text>();
        if (font != null && font.isActiveAndEnabled) sb.Append('\n').Append(path).Append(": ").Append(font.prop.textValue);
        if (text != null && text.isActiveAndEnabled) sb.Append('\n').Append(path).Append(": ").Append(text.text);
        for (int i = 0; i < t.childCount; i++)
        {
            ShowTexts(t.GetChild(i), path + "/" + t.GetChild(i).name, sb);
        }
    }

    static IEnumerable<GameObject> Roots()
    {
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            foreach (GameObject root in SceneManager.GetSceneAt(i).GetRootGameObjects()) yield return root;
        }
    }

    static IEnumerable<MonoBehaviour> ActiveBehaviours()
    {
        return Roots().SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>()).Where(b => b.isActiveAndEnabled).ToList();
    }

    static string Invoke(MethodInfo m, object target)
    {
        try
        {
            m.Invoke(target, null);
            return "";
        }
        catch (TargetInvocationException e)
        {
            return "Error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message;
        }
    }

    /// <summary>The first boot records the static fields of the game and its plugin stand-ins; later boots put them back.</summary>
    static void RestoreStatics()
    {
        if (initialStatics == null)
        {
            initialStatics = new List<KeyValuePair<FieldInfo, object>>();
            foreach (Type t in typeof(GameDirector).Assembly.GetTypes().Concat(typeof(CrimsonPlugins.AdAdapter).Assembly.GetTypes()))
            {
                if (t.IsGenericTypeDefinition || (t.Namespace ?? "").StartsWith("UnityEngine")) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsLiteral && !f.IsInitOnly) initialStatics.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
                }
            }
        }
        foreach (KeyValuePair<FieldInfo, object> kv in initialStatics)
        {
            kv.Key.SetValue(null, kv.Value);
        }
    }
}
